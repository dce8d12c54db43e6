/*
 * Holds two value objects filled in by their constructors. CombatPanelVO carries the wave count,
 * which stays writable, and three read-only flags. SkillsPanelVO bundles the slot ID, skill
 * descriptions, actor model and combat stats callbacks that SkillsPanelFactory reads when building
 * a skills panel.
 */
using ElroRia.Hellraiser.Actors.Common.Callbacks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs
{
	class CombatPanelVO : IViewPropertiesVO
	{
		public CombatPanelVO(int waves, bool isDoubleTimeEnabled, bool isAutoSkillEnabled, bool pCanQuitGame)
		{
			WavesCount = waves;
			DoubleTimeEnabled = isDoubleTimeEnabled;
			AutoSkillEnabled = isAutoSkillEnabled;
			CanQuitGame = pCanQuitGame;
		}

		public int WavesCount { get; set; }
		public bool AutoSkillEnabled { get; private set; }
		public bool DoubleTimeEnabled { get; private set; }
		public bool CanQuitGame { get; private set; }
	}

	public class SkillsPanelVO
	{
		public SkillsPanelVO(int slotID, List<SkillDescription> skillDescriptions, ActorDataModel ActorDataModel, CombatStatsCallbacks combatStatsCallbacks)
		{
			SkillDescriptions = skillDescriptions;
			SlotID = slotID;
			actorDataModel = ActorDataModel;
			CombatStatsCallbacks = combatStatsCallbacks;
		}

		/// <summary>
		/// The list is stored by reference, and its order sets the order of the icons the factory
		/// builds.
		/// </summary>
		public List<SkillDescription> SkillDescriptions { get; set; }
		public int SlotID { get; private set; }
		public ActorDataModel actorDataModel { get; private set; }
		public CombatStatsCallbacks CombatStatsCallbacks { get; private set; }
	}
}
