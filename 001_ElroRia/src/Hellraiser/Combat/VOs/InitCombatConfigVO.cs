/*
 * Immutable pair of the random seed and combat id a combat starts with; only the constructor sets
 * them.
 */
using ElroRia.Hellraiser.Net.VOs;

namespace ElroRia.Hellraiser.Combat.VOs
{
	public class InitCombatConfigVO
	{
		public InitCombatConfigVO(int pRandomSeed, UUID pCombatId)
		{
			RandomSeed = pRandomSeed;
			CombatId = pCombatId;
		}
		#region Properties


		public int RandomSeed { get; private set; }

		public UUID CombatId { get; private set; }

		#endregion Properties
	}
}
