using UnityEngine;

namespace QuabeTo.CommandSystem.DataProviders
{
	/// <summary>
	/// Interface that represents a target object.
	/// Used specifically for commands meant to be executed between two entities.
	/// </summary>
	public interface ITargetProvider
	{
		/// <summary>
		/// Counterpart of ISourceProvider.source; one class may implement both.
		/// </summary>
		GameObject target { get; }
	}
}
