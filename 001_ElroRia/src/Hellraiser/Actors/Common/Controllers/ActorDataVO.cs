/*
 * Groups one actor's balancing entry, server id, level, upgrade and overpower progress with their
 * XP, and the upgrade points spent on each stat. Because it is a struct, it is copied on
 * assignment.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public struct ActorDataVO
	{
		public BalancingActor balancingData;
		public int ServerID;
		public int actorLevel;
		public int actorXp;
		public int actorUpgradeLevel;
		public int actorUpgradeXp;
        public int actorOverpowerLevel;
        public int actorOverpowerXp;

        public int upgradePointHealthPoints;
		public int upgradePointAttack;
		public int upgradePointDefense;
		public int upgradePointInitiative;
	}
}
