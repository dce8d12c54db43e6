/*
 * Drives the player info panel above the PvP ranking tabs: division icon and name, current rank,
 * Elo value and a countdown slider for the season or preseason. Initialize must come first, since
 * it stores the UI manager and timer callbacks and wires the two buttons to open the fighting pit
 * and formation views. SetData, called on each status response, copies the model's values into the
 * texts, and UpdateSeasonState then picks which timer, if any, refreshes the countdown each
 * second. The panel follows later season changes through the model's event until OnDestroy unhooks
 * it.
 */
using Assets.Sources.ElroRia.Hellraiser.Helpers.Utils;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.VOs;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.PvpRanking.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog {
    public class PvpRankingPlayerInfoWidget : Widget {
        [SerializeField] private TextMeshProUGUI txtHeadline;
        [SerializeField] private TextMeshProUGUI txtDivisionName;
        [SerializeField] private TextMeshProUGUI txtRankingValue;
        [SerializeField] private TextMeshProUGUI txtTotalWinsValue;
        [SerializeField] private TextMeshProUGUI txtRemainingTime;
        [SerializeField] private TextMeshProUGUI txtSliderDescription;
        [SerializeField] private TextMeshProUGUI txtSliderLabel;
        [SerializeField] private PvPSeasonTimeSlider sliderRemainingTime;
        [SerializeField] private Image icnDivision;
        [FormerlySerializedAs("_divisionInformation")] [SerializeField] private DivisionInformationSO divisionInformation;
        UpDownRankWidget upDownRankWidget;
        UIButton btnYourFormation;
        UIButton btnEnter;
        UIManager uiManager;
        TimeCallbacks timers;
        PvpRankingModel pvpRankingModel;
        TimeSpanVO currentSeasonTime;
        /// <summary>
        /// Wraps the per-second timer callback; UpdateSeasonState points it at the season or
        /// preseason updater, or clears it when no season runs.
        /// </summary>
        SingleInstanceDelegate<float> timerUpdateDelegate;

        public void Initialize (UIManager pUiManager, TimeCallbacks pTimers)
        {
            uiManager = pUiManager;
            timers = pTimers;
            upDownRankWidget = GetWidgetInstance<UpDownRankWidget>();
            btnYourFormation = GetButtonByContainerName("YourFormationButton");
            btnYourFormation.text = global::Core.Localization.Localize.Text("pvpRanking_Button_ShowTeam");
            btnYourFormation.onClick.AddListener(OnYourFormationClicked);


            btnEnter = GetButtonByContainerName("EnterButton");
            btnEnter.text = global::Core.Localization.Localize.Text("pvpRanking_Button_EnterFightingPit");

            btnEnter.onClick.AddListener(OnEnterClicked);

            txtHeadline.text = global::Core.Localization.Localize.Text("pvpRanking_Division_Info_Heading");

            txtSliderDescription.gameObject.SetActive(false);
        }
        public void SetData (PvpRankingModel pPvPRankingModel)
        {
            pvpRankingModel = pPvPRankingModel;
            // Needs the timers stored by Initialize, so Initialize must run before SetData.
            timerUpdateDelegate = new SingleInstanceDelegate<float>(timers.UpdateEverySecondCallback);

            sliderRemainingTime.Initialize(pPvPRankingModel);

            // A SubRankId of -1 puts the division name looked up for -1 into the rank field
            // instead of a numbered rank; any other value shows the rank through the
            // pvpRanking_MyRank text.
            if ( pvpRankingModel.SubRankId == -1 ) {
                txtRankingValue.text = divisionInformation.GetDivisionName(pvpRankingModel.SubRankId);
            } else {
                txtRankingValue.text = global::Core.Localization.Localize.Text("pvpRanking_MyRank", new System.Collections.Hashtable {
                { "{rank}", pvpRankingModel.Rank }
            });
            }

            // The Elo value fills the total-wins text, formatted with zero decimals.
            txtTotalWinsValue.text = global::Core.Localization.Localize.Number(pvpRankingModel.EloRanking, 0);
            icnDivision.sprite = divisionInformation.GetDivisionIcon(pvpRankingModel.SubRankId);
            txtDivisionName.text = divisionInformation.GetDivisionName(pvpRankingModel.SubRankId);

            upDownRankWidget.SetAmount(pvpRankingModel.PvpRankDifference);

            // Removing before adding keeps a single subscription when SetData runs again for the
            // same model.
            pvpRankingModel.OnSeasonStateChanged -= OnSeasonStateChanged;
            pvpRankingModel.OnSeasonStateChanged += OnSeasonStateChanged;

            UpdateSeasonState();
        }

        private void OnSeasonStateChanged ()
        {
            UpdateSeasonState();
        }

        /// <summary>
        /// Season and preseason each set their description text and point the per-second update at
        /// their own time span, calling it immediately so the texts are filled without waiting a
        /// second. Any other state stops the updates, hides the description, shows the no-season
        /// label and empties the slider.
        /// </summary>
        public void UpdateSeasonState ()
        {
            switch (pvpRankingModel.SeasonState) {
            case EPvPSeasonStates.Season:
                txtSliderDescription.text = global::Core.Localization.Localize.Text("pvpRanking_SeasonTimerDescription");
                txtSliderDescription.gameObject.SetActive(true);
                timerUpdateDelegate.SetDelegateAndCallImmediately(UpdateSeasonTimer);
                break;
            case EPvPSeasonStates.PreSeason:
                txtSliderDescription.text = global::Core.Localization.Localize.Text("pvpRanking_PreSeasonTimerDescription");
                txtSliderDescription.gameObject.SetActive(true);
                timerUpdateDelegate.SetDelegateAndCallImmediately(UpdatePreseasonTimer);
                break;
            default:
                timerUpdateDelegate.ClearDelegate();
                txtSliderDescription.gameObject.SetActive(false);
                txtSliderLabel.text = global::Core.Localization.Localize.Text("pvpRanking_ProgressIndicatorLabel_NoSeasonRunning");
                sliderRemainingTime.Slider.value = 0f;
                break;
            }
        }

        private void UpdatePreseasonTimer (float pDeltaTime)
        {
            UpdateTimer(pvpRankingModel.PreSeasonTime);
        }

        private void UpdateSeasonTimer (float pDeltaTime)
        {
            UpdateTimer(pvpRankingModel.SeasonTime);
        }

        /// <summary>
        /// The slider shows the remaining share of the span, so 2 days left of a 7-day span gives 2
        /// / 7 ≈ 0.29. The text gets the remaining seconds as a localized duration.
        /// </summary>
        private void UpdateTimer (TimeSpanVO timeSpan)
        {
            txtRemainingTime.text = TimeHelper.GetLocalizedTimeRemaining((float) timeSpan.RemainingDuration.TotalSeconds);
            sliderRemainingTime.Slider.value = (float) (timeSpan.RemainingDuration.TotalSeconds / timeSpan.TotalDuration.TotalSeconds);
        }

        /// <summary>
        /// Unhooks the model event and the timer delegate so neither keeps calling into the
        /// destroyed widget; both are null-checked because SetData may never have run.
        /// </summary>
        private void OnDestroy ()
        {
            StopAllCoroutines();
            if ( pvpRankingModel != null ) {
                pvpRankingModel.OnSeasonStateChanged -= OnSeasonStateChanged;
            }
            if ( timerUpdateDelegate != null ) {
                timerUpdateDelegate.ClearDelegate();
            }
        }

        private void OnEnterClicked ()
        {
            uiManager.Show(UiElementNames.FIGHTING_PIT_DIALOG);
        }

        private void OnYourFormationClicked ()
        {
            uiManager.Show(UiElementNames.PVP_FORMATION_POPUP);
        }
    }
}
