using UnityEngine;

namespace QuabeTo.CommandSystem.DataProviders
{
	/// <summary>
	/// Interface that represents a source object.
	/// Used specifically for commands meant to be executed between two entities.
	/// </summary>
	public interface ISourceProvider
	{
		/// <summary>
		/// Paired with ITargetProvider.target for commands acting between two entities.
		/// </summary>
		GameObject source { get; }
	}
}
