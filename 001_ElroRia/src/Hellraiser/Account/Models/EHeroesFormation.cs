namespace ElroRia.Hellraiser.Account.Models
{
	/// <summary>
	/// Indexes of the player's saved hero formations, as HeroesInventoryModel.SetFormationIndex takes them.
	/// </summary>
	public enum EHeroesFormation
	{
		ONE = 0
	}
}
