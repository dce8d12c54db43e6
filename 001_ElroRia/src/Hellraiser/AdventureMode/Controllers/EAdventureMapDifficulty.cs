/*
 * Lists the adventure map difficulties Normal, Hard and Infernal, with values 0 to 2.
 */
namespace ElroRia.Hellraiser.AdventureMode.Controllers
{
	public enum EAdventureMapDifficulty
	{
		Normal,
		Hard,
		Infernal
	}
}
