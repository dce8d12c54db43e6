/*
 * Shows advisor speech bubbles for a trigger, using the entries loaded by AdviserModel, and
 * records one-time bubbles in the account preferences. Trigger scans the entries for a match,
 * shows it through the UI manager and, for a one-time entry, stores a flag so later calls skip it.
 * ConvertToPreferenceKey maps each trigger to the preference key that holds this flag, and both
 * IsDiplayed and SaveTrigger go through it.
 */
using System;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AdvisorBubbleDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.Hellraiser.Advisor
{
    public class AdviserManager
    {
        private AdviserModel model;
        private IAccountPreferenceModel preferenceModel;
        private UIManager UiManager;

        public AdviserManager (AdviserModel adviserModel, UIManager uiManager)
        {
            model = adviserModel;
            UiManager = uiManager;

            // Resolved through the Things locator at construction, so the preference model must be
            // registered before this manager is created.
            preferenceModel = Things.Get<IAccountPreferenceModel> ();
        }

        /// <summary>
        /// OnEnterCallback runs before the bubble appears, and OnExitCallback is handed to the
        /// overlay. When a one-time entry was already shown, OnExitCallback runs at once instead,
        /// so the caller's flow still continues.
        /// </summary>
        public void Trigger (EAdvisorTrigger trigger, Action OnEnterCallback = null, Action OnExitCallback = null)
        {
            // The loop stops after the first entry it shows. An already-displayed one-time entry
            // does not stop it, so a later entry with the same trigger can still be shown, and the
            // exit callback runs once for each skipped entry. If no entry matches, neither
            // callback runs.
            for (int i = 0; i < model.AdvisorData.Count; i++)
            {
                if (model.AdvisorData [i].AdvisorTrigger == trigger)
                {
                    if (model.AdvisorData [i].TriggerOnce)
                    {
                        if (!IsDiplayed (trigger))
                        {
                            ShowAdvisor (model.AdvisorData [i], OnEnterCallback, OnExitCallback);
                            // The flag is saved right after the overlay is requested, so the entry
                            // counts as displayed from then on, whatever happens to the bubble
                            // afterwards.
                            SaveTrigger (trigger);
                            break;
                        }
                        else if (OnExitCallback != null)
                        {
                            OnExitCallback ();
                        }
                    }
                    else
                    {
                        ShowAdvisor (model.AdvisorData [i], OnEnterCallback, OnExitCallback);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the stored flag and defaults to false when nothing has been saved under the key
        /// yet.
        /// </summary>
        public bool IsDiplayed (EAdvisorTrigger trigger)
        {
            EPreferenceKey preferenceKey = ConvertToPreferenceKey (trigger);
            return preferenceModel.GetBool (preferenceKey, false);
        }

        #region Helper

        private void SaveTrigger (EAdvisorTrigger trigger)
        {
            EPreferenceKey preferenceKey = ConvertToPreferenceKey (trigger);
            preferenceModel.SetBool (preferenceKey, true);
        }

        /// <summary>
        /// Any trigger without a case logs an error and maps to EPreferenceKey.NONE. Its displayed
        /// flag is then read and written under that NONE key.
        /// </summary>
        private EPreferenceKey ConvertToPreferenceKey (EAdvisorTrigger trigger)
        {
            EPreferenceKey key;

            switch (trigger)
            {
                case EAdvisorTrigger.PveCombatStart_1_1_1:
                    key = EPreferenceKey.IsAdvisorStartCombatPvE_1_1_Displayed;
                    break;
                case EAdvisorTrigger.PveCombatStart_1_1_2:
                    key = EPreferenceKey.IsAdvisorSecondWaveCombatPvE_1_1_Displayed;
                    break;
                case EAdvisorTrigger.PveCombatVictory_1_1:
                    key = EPreferenceKey.IsAdvisorCombatVictoryPvE_1_1_Displayed;
                    break;
                case EAdvisorTrigger.SagaMap:
                    key = EPreferenceKey.IsAdvisorSagaMapDisplayed;
                    break;
                case EAdvisorTrigger.CharacterManagement:
                    key = EPreferenceKey.IsAdvisorCharacterManagementDisplayed;
                    break;
                case EAdvisorTrigger.Gacha:
                    key = EPreferenceKey.IsAdvisorGachaDisplayed;
                    break;
                case EAdvisorTrigger.Shop:
                    key = EPreferenceKey.IsAdvisorShopDisplayed;
                    break;
                case EAdvisorTrigger.Equipment:
                    key = EPreferenceKey.IsAdvisorEquipmentDisplayed;
                    break;
                case EAdvisorTrigger.PvP:
                    key = EPreferenceKey.IsAdvisorPvPDisplayed;
                    break;
                case EAdvisorTrigger.PvPCombatStart:
                    key = EPreferenceKey.IsAdvisorStartCombatPvPDisplayed;
                    break;
                case EAdvisorTrigger.PveCombatStart_1_2_1:
                    key = EPreferenceKey.IsAdvisorStartCombatPvE_1_2_Displayed;
                    break;
                case EAdvisorTrigger.JoinAlliance:
                    key = EPreferenceKey.IsAdvisorJoinAlliance_Displayed;
                    break;
                case EAdvisorTrigger.AllianceMemberList:
                    key = EPreferenceKey.IsAdvisorAllianceMemberList_Displayed;
                    break;
                case EAdvisorTrigger.GachaAlmanac:
                    key = EPreferenceKey.IsAdvisorGachaAlmanac_Displayed;
                    break;
                case EAdvisorTrigger.AllianceRanking:
                    key = EPreferenceKey.IsAdvisorAllianceRanking_Displayed;
                    break;
                case EAdvisorTrigger.AllianceChat:
                    key = EPreferenceKey.IsAdvisorAllianceChat_Displayed;
                    break;
                case EAdvisorTrigger.Camp:
                    key = EPreferenceKey.IsAdviserCamp_Displayed;
                    break;
                default:
                    key = EPreferenceKey.NONE;
                    SimpleLogger.LoggerUtil.LogError (SimpleLogger.LoggerTags.Model,
                        "Could not find EPreferenceKey for EAdvisorTrigger :: " + trigger);
                    break;
            }

            return key;
        }

        private void ShowAdvisor (AdviserSpeechBubbleData adviserData, Action onEnterCallback, Action onExitCallback)
        {
            // The enter callback runs synchronously before the overlay is requested. The exit
            // callback goes into the overlay VO, which decides when it fires.
            if (onEnterCallback != null)
                onEnterCallback ();
            UiManager.Show (UiElementNames.ADVISOR_BUBBLE_OVERLAY,
                new AdvisorBubbleOverlayVO (adviserData.AdvisorTrigger, adviserData.Speechs, onExitCallback));
        }

        #endregion
    }
}
