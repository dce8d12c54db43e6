using QuabeTo.CommandSystem.DataProviders;
using QuabeTo.CommandSystem.Serializing;
using System;

namespace QuabeTo.CommandSystem.Commands
{
	/// <summary>
	/// Interface for all commands.
	/// </summary>
	public interface IGameCommand : ISerializableObject
	{
		/// <summary>
		/// Triggers when command is done executing and after post-execution code.
		/// </summary>
		event Action<IGameCommand> OnComplete;
		/// <summary>
		/// Triggers if command is cancelled.
		/// </summary>
		event Action<IGameCommand> OnCancel;
		
		/// <summary>
		/// Gets or sets the data provider for this command.
		/// </summary>
		IDataProvider data { get; set; }

		/// <summary>
		/// Resets the command. For reusing purposes.
		/// </summary>
		void Reset();

		/// <summary>
		/// Cancels the command from executing any further. OnCancel signal will be dispatched.
		/// Commands will be removed from the queue once it finishes execution. If they are executing parallel, all other commands are removed from the queue.
		/// </summary>
		void Cancel();

		/// <summary>
		/// Called when command is being executed.
		/// </summary>
		void Execute();

		/// <summary>
		/// Dispatches final commands and clean-up.
		/// </summary>
		void Complete();

		/// <summary>
		/// Clones the command instance.
		/// </summary>
		/// <returns>A copy of this command object.</returns>
		IGameCommand Clone();
	}

	/// <summary>
	/// Interface for every command that stores a value.
	/// </summary>
	public interface IGetValueCommand<TValueType> : IGameCommand
	{
		/// <summary>
		/// The return type comes from the generic parameter, so each command declares its value
		/// type and callers need no cast.
		/// </summary>
		TValueType GetValue();
	}
}
