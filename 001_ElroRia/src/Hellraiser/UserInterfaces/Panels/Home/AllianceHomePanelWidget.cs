/*
 * Home-screen alliance button that shows a normal or strong highlight based on alliance and player
 * state, and opens the matching alliance dialog on click. Initialize must run first. While quest
 * trigger "trigger.hidealliance" is active, the widget hides and waits on onTriggerCompleted, and
 * subscribes to status and level events only after that trigger completes. Status, level and
 * season-reward changes all lead into SetButtonHighlight. OnDestroy unhooks whichever
 * subscriptions exist.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Advisor;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Home
{
	public class AllianceHomePanelWidget : Widget
	{
		[SerializeField] GameObject highlightObject;
		[SerializeField] GameObject strongHighlightObject;
        /// <summary>
        /// Inclusive limit: a player in no alliance at this level or below gets the strong
        /// highlight.
        /// </summary>
        [SerializeField] int maxPlayerLevelForStrongHighlightWhenInNoAlliance = 19;

		AccountDataModel accountData;
		AllianceModel allianceModel;
		UIManager uiManager;
		ActiveQuestManager questManager;

        #region Init/ Destroy

        public void Initialize(AccountDataModel accountModel, UIManager uiManager, ActiveQuestManager questManager)
		{
			this.accountData = accountModel;
			this.allianceModel = accountModel.AllianceModel;
			this.uiManager = uiManager;
			this.questManager = questManager;

			// Subscribed before the trigger check, so season-reward changes recompute the
			// highlight even while the widget is hidden.
			allianceModel.OnSeasonRewardsAvailableChanged += this.OnSeasonRewardsAvailable;

            var isTriggerActive = questManager.IsTriggerActive("trigger.hidealliance");
            if (isTriggerActive)
            {
                this.gameObject.SetActive(false);
				questManager.onTriggerCompleted.AddListener(OnTriggerCompleted);
                return;
            }

            // Added here only when the widget is visible; otherwise OnTriggerCompleted adds them
            // later, so each is subscribed once.
            allianceModel.OnStatusChanged += SetButtonHighlight;
			accountData.OnPlayerLevelUpdated += OnPlayerLevelUpdated;
			
			OnPlayerLevelUpdated();
		}
		
		/// <summary>
		/// The null checks cover a widget destroyed before Initialize ran; removing a handler that
		/// was never added has no effect.
		/// </summary>
		public void OnDestroy()
		{
			if (this.questManager != null)
			{
				this.questManager.onTriggerCompleted.RemoveListener(this.OnTriggerCompleted);
			}

			if (allianceModel != null)
			{
				allianceModel.OnStatusChanged -= SetButtonHighlight;
				allianceModel.OnSeasonRewardsAvailableChanged -= this.OnSeasonRewardsAvailable;
			}

			if (accountData != null)
			{
				accountData.OnPlayerLevelUpdated -= this.OnPlayerLevelUpdated;
			}
		}

		void OnSeasonRewardsAvailable()
		{
			// we don't need to add the new season summery button highlight because this is allready handled in SetButtonHighlight method(Update Ingame Hot Fix)
			SetButtonHighlight();			
		}

        #endregion

        #region - trigger event handling -

        void OnTriggerCompleted(string triggerId)
		{
			// Other trigger ids are ignored, and the listener is removed before re-subscribing, so
			// completion is handled once.
			if (triggerId == "trigger.hidealliance")
			{
				this.questManager.onTriggerCompleted.RemoveListener(this.OnTriggerCompleted);
				this.gameObject.SetActive(true);
				allianceModel.OnStatusChanged += SetButtonHighlight;
				accountData.OnPlayerLevelUpdated += OnPlayerLevelUpdated;
				
				OnPlayerLevelUpdated();
			}
		}

        void OnPlayerLevelUpdated()
        {
            // Re-reads the trigger on every level update, so visibility follows the trigger state.
            bool isTriggerActive = questManager.IsTriggerActive("trigger.hidealliance");
            this.gameObject.SetActive(!isTriggerActive);
            SetButtonHighlight();
        }

        #endregion

        #region - button highlight -

        void SetButtonHighlight()
		{
			// Strong when the application is resolved, the player was kicked, awards are waiting,
			// or the player has no alliance at or below the level limit. A normal highlight alone
			// applies when there is no alliance above the limit, and a strong highlight always
			// implies the normal one. Example: status none at level 25 with nothing else gives
			// normal only; at level 12 both are on.
			bool shouldWidgetHighlight = false;
			bool isStrongHighlight = allianceModel.ApplicationResolved;

			if (allianceModel.IsKicked)
            {
				isStrongHighlight = true;
			}

			if (allianceModel.HasWaitingAwards())
            {
				isStrongHighlight = true;
            }

			if (allianceModel.Status == AllianceMemberStatus.none)
            {
				if (accountData.PlayerLevel <= maxPlayerLevelForStrongHighlightWhenInNoAlliance)
                {
					isStrongHighlight = true;
                }
                else
                {
					shouldWidgetHighlight = true;
				}
            }

			shouldWidgetHighlight = isStrongHighlight || shouldWidgetHighlight;

			highlightObject.SetActive(shouldWidgetHighlight);
			strongHighlightObject.SetActive(isStrongHighlight);
		}

		public void OnButtonClicked()
		{
            // Check if SeasonRewards are available and open them, otherwise open other dialogs :)
            if (allianceModel.HasWaitingAwards())
            {
                uiManager.Show(UiElementNames.ALLIANCE_SEASON_REWARD_POPUP);
            }
            else
			{
				// Only these four statuses have a dialog here. Any other status only logs an
				// error.
				switch (allianceModel.Status)
				{
				case AllianceMemberStatus.none:
					uiManager.Show(UiElementNames.JOIN_ALLIANCE_DIALOG);
					break;
				case AllianceMemberStatus.member:
				case AllianceMemberStatus.applied:
					uiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG, new AllianceInfoDialogVO(allianceModel.AllianceBasicData, EAllianceInfoClickSource.HomeScreen));
					break;
				case AllianceMemberStatus.waiting:
					uiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG, new AllianceInfoDialogVO(allianceModel.AllianceBasicData, EAllianceInfoClickSource.HomeScreen));
					break;
				default:
					LoggerUtil.LogError(LoggerTags.UI, "Unknown alliance status type '" + allianceModel.Status + "'. Can't open appropriate UI.");
					break;
				}
			}

			// show advisor tip for joining alliance if not already seen
			if (!Things.Get<IAccountPreferenceModel>().GetBool(EPreferenceKey.IsAdvisorJoinAlliance_Displayed, false))
			{
				Things.Get<AdviserManager>().Trigger(EAdvisorTrigger.JoinAlliance, null, null);
			}
		}
		
		#endregion
    }
}
