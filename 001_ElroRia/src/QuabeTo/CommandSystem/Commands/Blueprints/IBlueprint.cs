namespace QuabeTo.CommandSystem.Commands.Blueprints
{
	/// <summary>
	/// Interface for Blueprints.
	/// </summary>
	public interface IBlueprint<TType>
	{
		/// <summary>
		/// Constructs a new object from the blueprint.
		/// </summary>
		TType Construct();
	}
}
