/*
 * Plain data holders for combat events: DoomVO pairs a target actor with a value, and
 * HealthModifierVO adds the casting actor to that pair.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;

namespace ElroRia.Hellraiser.InfernalRecount.VO
{
	public class DoomVO
	{
		public ActorController target;
		public float value;
	}


	public class HealthModifierVO
	{
		public ActorController caster;
		public ActorController target;
		public float value;
	}


}
