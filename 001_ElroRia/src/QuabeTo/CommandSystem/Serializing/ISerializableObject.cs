namespace QuabeTo.CommandSystem.Serializing
{
	/// <summary>
	/// Marks an object that the command system can serialize, such as an IGameCommand.
	/// </summary>
	public interface ISerializableObject
	{
	}
}
