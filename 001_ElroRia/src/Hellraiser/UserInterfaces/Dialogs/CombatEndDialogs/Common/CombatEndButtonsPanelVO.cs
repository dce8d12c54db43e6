/*
 * Holds the settings for CombatEndButtonsPanel: which of its five buttons are shown, and whether
 * the combat was won. The outcome picks which dialog the next-stage cost flow is anchored to.
 */
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common
{
	public class CombatEndButtonsPanelVO : IViewPropertiesVO
	{
		public bool showHomeButton;
		public bool showMapButton;
		public bool showReplayButton; 
		public bool showFightingPitButton;
		public bool showNextStageButton;
		
		public bool isVictory;
		
		/// <summary>
		/// Every button flag defaults to true; only the outcome has to be given.
		/// </summary>
		public CombatEndButtonsPanelVO(bool pIsVictory, bool pShowHomeButton = true, bool pShowMapButton = true, bool pShowReplayButton = true, bool pShowFightingPitButton = true, bool pShowNextStageButton = true)
		{
			showHomeButton = pShowHomeButton;
			showMapButton = pShowMapButton;
			showReplayButton = pShowReplayButton;
			showFightingPitButton = pShowFightingPitButton;
			showNextStageButton = pShowNextStageButton;

			isVictory = pIsVictory;
		}
	}
}
