using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Actions.Behaviours;
using ElroRia.Hellraiser.Combat.Actions.Models;
using ElroRia.Hellraiser.Combat.Effects.VOs;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Timeline.Enums;
using ElroRia.Hellraiser.Combat.Timeline.VOs;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Common.Lang;
using ElroRia.Hellraiser.Common.VOs;
using ElroRia.Hellraiser.General.Controllers;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Pathfinding.VOs;
using ElroRia.Hellraiser.Player.Unit.Commands;
using ElroRia.Hellraiser.Props.Common.Controllers;
using ElroRia.Hellraiser.Props.Common.Enums;
using ElroRia.Hellraiser.Props.Obstacle.Controllers;
using ElroRia.Hellraiser.Props.Obstacle.VO;
using ElroRia.Hellraiser.Props.Pickup.VO;
using ElroRia.Hellraiser.PvP.Models;
using ElroRia.Hellraiser.PvP.Services;
using ElroRia.Hellraiser.Rituals.Controllers;
using ElroRia.Hellraiser.Rituals.Enums;
using ElroRia.Hellraiser.Rituals.Models;
using ElroRia.Hellraiser.Rituals.Services;
using ElroRia.Hellraiser.Rituals.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.User.Models;
using ElroRia.Hellraiser.User.VOs;
using ElroRia.RockyCore.AccountHandling.Models;

namespace ElroRia.Hellraiser.InfernalRecount.VO
{
	/// <summary>
	/// Target and amount only. Unlike HealthModifierVO it has no caster field. Fields are public
	/// and have no defaults.
	/// </summary>
	public class DoomVO
	{
		public ActorController target;
		public float value;
	}


	/// <summary>
	/// Records who changed whose health and by how much. Value is a float, the same type
	/// ValueCollection stores, and caster and target can be different actors.
	/// </summary>
	public class HealthModifierVO
	{
		public ActorController caster;
		public ActorController target;
		public float value;
	}


}
