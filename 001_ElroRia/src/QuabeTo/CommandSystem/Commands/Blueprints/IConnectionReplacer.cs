using System.Collections.Generic;

namespace QuabeTo.CommandSystem.Commands.Blueprints
{
	/// <summary>
	/// Interface that specifies a Connection Helper.
	/// 
	/// Connection Helpers span the dependencies between commands that are meant to be executed sequentially.
	/// </summary>
	public interface IConnectionReplacer
	{
		/// <summary>
		/// Instructs Connection Helper to span dependencies that needs to be drawn between the specified commands.
		/// </summary>
		/// <param name="commandList">The commands to use as span the dependencies between.</param>
		void Replace(IList<IGameCommand> commandList);
	}
}
