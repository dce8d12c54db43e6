/*
 * Behaviour tree action that opens the victory dialog with a VO filled from the combat model and
 * the level transition data, then succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.VictoryDialog;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	[TaskCategory("Infernals/Combat/HUD")]
	[TaskDescription("Shows victory dialog")]
	public class ShowVictoryDialog : BaseCombatAction
	{
		[Inject]
		public UIManager UIManager { get; set; }

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public LevelTransitionModel LevelTransitionModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();
			// The dialog gets the combat's result as the server answered it (stars, rewards) and
			// both teams as they ended; the task finishes without waiting for it to close.
			bool isPvP = CombatModel.Mode == ECombatMode.PVP;
			var rewards = CombatModel.CombatRewards;
			// With no rewards, the XP argument falls back to 0 and the rewards argument is passed
			// as null. The enemy actors and the guest name, read from the transition data and cast
			// to string, are passed only in PvP mode; in every other mode both are null.
			UIManager.Show(UiElementNames.VICTORY_DIALOG, new VictoryDialogVO(CombatModel.StarRating, rewards == null ? 0 : rewards.consolidatedPlayerXp.count,
				rewards, CombatModel.CombatVO.StageAddress, CombatModel.Mode, CombatModel.GetCombatHeroesActorControllers(), CombatModel.GetInitialHeroes(),
				CombatModel.BattleDurationInSeconds(), isPvP ? CombatModel.GetCombatEnemiesActorControllers() : null,
				isPvP ? (string)LevelTransitionModel.GetData(ETransitionDataType.GuestName) : null, CombatModel.GainedDominancePoints));
			currentStatus = TaskStatus.Success;
		}
	}
}
