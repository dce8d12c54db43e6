/*
 * Holds one shared combat constant, TIME_TO_MOVE_BETWEEN_WAVES, set to 2.
 */
namespace ElroRia.Hellraiser.Combat.Constants
{
	public class CombatConstants
	{
		public const float TIME_TO_MOVE_BETWEEN_WAVES = 2f;       
		
	}
}
