/*
 * Drives the hero-upgrade tab of the character management dialog, where the player picks other
 * heroes to sacrifice into the selected one. Init stores the root dialog and wires the cost button
 * and child widgets. OnShow and OnHide are then called as the tab opens and closes: they switch
 * the shared character list into multi-select mode and back, and subscribe and unsubscribe the
 * fusion result listeners. Each selection toggle runs through OnHeroSelect, which recomputes the
 * fusion cost, the button state and three projected progress bars from the sacrifice list.
 * Confirming runs formation checks before a confirmation popup takes over.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.General.Errors;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Common;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens
{
    /// <summary>
    /// Upgrade Widget
    /// Widget to display and handle the Hero upgrade part of the CharacterManagementDialog
    /// </summary>
    public class CharacterManagementUpgradeWidget : Widget, ICharactermanagementContent
    {
        [SerializeField] private TextMeshProUGUI NameTxt;
        [SerializeField] private TextMeshProUGUI RankTxt;
        [SerializeField] private TextMeshProUGUI TitleTxt;
        [SerializeField] private TextMeshProUGUI DescriptionTxt;
        [SerializeField] private TextMeshProUGUI SacrificeLabelTxt;
        /// <summary>
        /// Shows how many sacrifices are selected; it is written only through UpdateCount.
        /// </summary>
        [SerializeField] private TextMeshProUGUI SacrifcesSelectedCountTxt;

        #region Script references

        /// <summary>
        /// Root dialog set in Init. Every property in the Core references region reads through it,
        /// so none of them work before Init has run.
        /// </summary>
        private CharacterManagementDialog _characterManagementDialog;
        /// <summary>
        /// Cost button that opens the upgrade flow. It is resolved in Init and updated from
        /// DetermineCost whenever the selection changes.
        /// </summary>
        private UICostButton _ConfirmUpgradeBtn;
        private CharacterStarsWidget _starsWidget;
        private CharacterInfoIconsWidget characterInfoIconsWidget;
        private InstantUpgradeProgressBarWithExtraWithInfoWidget instantUpgradeProgressBar;
        private ProgressBarWithExtraWithInfoWidget transcendenceProgressBar;
        private ProgressBarWithExtraWithInfoWidget upgradeProgressBar;

        #endregion Script references

        #region Core references

        /// <summary>
        /// Used for the equipment warning in OnHeroSelect and for the formation checks in
        /// OnConfirmUpgradeClicked.
        /// </summary>
        private HeroesInventoryModel HeroesInventoryModel { get { return _characterManagementDialog.HeroesInventoryModel; } }
        private CharacterManagementCallbacks CharacterManagementCallbacks { get { return _characterManagementDialog.CharacterManagementCallbacks; } }
        private UIManager UiManager { get { return _characterManagementDialog.UiManager; } }
        /// <summary>
        /// Supplies both the per-sacrifice fusion cost and the XP each sacrifice contributes to the
        /// three bars.
        /// </summary>
        private FusionsBalancingModel FusionsBalancingModel { get { return _characterManagementDialog.FusionsBalancingModel; } }

        #endregion

        #region Local references

        /// <summary>
        /// Heroes chosen as sacrifices, in selection order. OnHeroSelect toggles membership, so a
        /// hero is never in the list twice.
        /// </summary>
        private List<ActorDataModel> _selectedSacrifices;
        /// <summary>
        /// Hero receiving the upgrade. Init sets it from its argument, but OnShow replaces it with
        /// the hero selected in the main list each time the tab opens.
        /// </summary>
        private ActorDataModel _currentSelection;

        #endregion

        #region Interface - Public

        /// <summary>
        /// Must run once before OnShow. It resolves the button, stars widget, info icons and the
        /// three progress bars that every later method uses. It starts with an empty sacrifice
        /// list, so the first cost is computed from no sacrifices.
        /// </summary>
        public void Init(CharacterManagementDialog rootDialog, ActorDataModel Actor)
        {
            _characterManagementDialog = rootDialog;
            _currentSelection = Actor;
            _selectedSacrifices = new List<ActorDataModel>();

            //Widget Decoration
            TitleTxt.text = Localize.Text("characterManagement_upgrade_title");
            DescriptionTxt.text = Localize.Text("characterManagement_upgrade_description");
            SacrificeLabelTxt.text = Localize.Text("characterManagement_upgrade_sacrifice_label");

            ////Buttons
            _ConfirmUpgradeBtn = (UICostButton)GetButtonByContainerName("UpgradeButtonContainer");
            // This listener is removed again in Destroy.
            _ConfirmUpgradeBtn.onClick.AddListener(OnConfirmUpgradeClicked);
            // With no sacrifices yet, DetermineCost returns an amount of 0 in the base fusion
            // currency.
            CostVO baseCost = DetermineCost();
            _ConfirmUpgradeBtn.Initialize(baseCost, OnFinalizeUpgrade, _characterManagementDialog.rectTransform(), 13, Localize.Text("fusionSystem_fusionDialog_button_fuse") + Environment.NewLine);

            //Star Widget
            _starsWidget = this.GetWidgetInstance<CharacterStarsWidget>();
            // The stars widget is created without data here and gets its values in OnShow through
            // ConfigStars.
            _starsWidget.Init(null, false, false);

            //Info Icons
            characterInfoIconsWidget = this.GetWidgetInstance<CharacterInfoIconsWidget>();
            characterInfoIconsWidget.Init(true, true, true);

            //ProgressBars
            instantUpgradeProgressBar = GetWidgetByContainerName<InstantUpgradeProgressBarWithExtraWithInfoWidget>("InstantUpgradeBarContainer");
            upgradeProgressBar = GetWidgetByContainerName<ProgressBarWithExtraWithInfoWidget>("UpgradeProgressBarContainer");
            transcendenceProgressBar = GetWidgetByContainerName<ProgressBarWithExtraWithInfoWidget>("TranscendenceProgressBarContainer");
        }

        /// <summary>
        /// Removes the click listener added in Init.
        /// </summary>
        public void Destroy()
        {
            _ConfirmUpgradeBtn.onClick.RemoveListener(OnConfirmUpgradeClicked);
        }

        /// <summary>
        /// Runs each time the tab opens and rebuilds the tab from the current list selection. The
        /// listeners it adds are removed in OnHide, so every OnShow must be matched by an OnHide to
        /// avoid duplicate fusion callbacks.
        /// </summary>
        public void OnShow()
        {
            gameObject.SetActive(true);
            _characterManagementDialog.BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Heroes_Upgrade;

            // Get selected hero
            _currentSelection = (_characterManagementDialog.MainCharacterListWidget.SelectedIcon as CharacterIconWidget).data as ActorDataModel;

            // Setup center list
            _characterManagementDialog.MainCharacterListWidget.SetFilterExtensionFunction(FilterExstension);
            // Gives the list the target hero so it can show upgrade stats. The filter set just
            // before hides ineligible heroes via FilterExstension.
            _characterManagementDialog.MainCharacterListWidget.SetUpgradeStats(_currentSelection);
            // Switches the shared list to multi-select so several sacrifices can be marked at
            // once. OnHide switches it back to single selection.
            _characterManagementDialog.MainCharacterListWidget.SetSelectionMode(EListSelectionMode.MULTIPLE_WITH_CALLBACK);
            NameTxt.text = _currentSelection.Name;
            // A rank tier of 0 or below shows no rank text.
            if (_currentSelection.RankTierID > 0)
            {
                RankTxt.text = Localize.Text(_currentSelection.RankTextID);
            }
            else
            {
                RankTxt.text = string.Empty;
            }

            // Shows 0 because OnHide empties the sacrifice list before the tab is shown again.
            UpdateCount(0);

            //Reset Bar Display Values
            CostVO baseCost = DetermineCost();
            // The bar display information and the currency display both get the same two ids: the
            // fixed id 3 and the currency of the fusion cost.
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Clear();
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(3);
            _characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(baseCost.Currency.Id);
            _characterManagementDialog.UiManager.ShowCurrencies(new List<int>()
            {
                3,
                baseCost.Currency.Id,
            });
            // Same cost as the one passed to UpdateButtonStates right after, since the selection
            // has not changed in between.
            _ConfirmUpgradeBtn.UpdateCost(baseCost);

            //Re-Calculate upgrade stats
            UpdateButtonStates();

            // Update states
            instantUpgradeProgressBar.ResetLevel();
            upgradeProgressBar.ResetLevel();
            transcendenceProgressBar.ResetLevel();
            // The bars are reset first and then filled without animation, so opening the tab shows
            // the current state without a fill animation.
            UpdateProgressBars(false);

            //Register to callbacks
            CharacterManagementCallbacks.FusionSuccessCallback.AddListener(FusionSuccessCallback);
            // Either fusion result runs ResetAll, which clears the selection and refreshes the
            // tab.
            CharacterManagementCallbacks.FusionFailCallback.AddListener(FusionFailCallback);

            // Update star info
            _starsWidget.ConfigStars(_currentSelection.Stars, _currentSelection.Stars, _currentSelection.Stars);

            //Info Icons
            UpdateCharacterInfoIcons();
        }

        /// <summary>
        /// Undoes OnShow: it empties the sacrifices, returns the shared list to single selection,
        /// stops bar animations and removes the fusion listeners.
        /// </summary>
        public void OnHide()
        {
            // Reset data
            while (_selectedSacrifices.Count > 0)
            {
                ActorDataModel actorDataModel = _selectedSacrifices[0];
                _selectedSacrifices.RemoveAt(0);
            }

            // Reset list
            _characterManagementDialog.MainCharacterListWidget.SetUpgradeStatsVisible(false);
            _characterManagementDialog.MainCharacterListWidget.SetSelectionMode(EListSelectionMode.SINGLE);
            // Deselects every hero marked as a sacrifice so the single-select list does not
            // inherit them.
            _characterManagementDialog.MainCharacterListWidget.DeselectAll(false);

            // Resetup widgets
            instantUpgradeProgressBar.KillAnimations();
            upgradeProgressBar.KillAnimations();
            transcendenceProgressBar.KillAnimations();

            //Unregister from callbacks
            CharacterManagementCallbacks.FusionSuccessCallback.RemoveListener(FusionSuccessCallback);
            // Matches the AddListener calls in OnShow.
            CharacterManagementCallbacks.FusionFailCallback.RemoveListener(FusionFailCallback);

            // We are initialized on show every time
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Toggles a hero in or out of the sacrifice list, then refreshes the count, cost, button
        /// state and animated bars. For example, selecting A then B gives two sacrifices, and
        /// selecting A again leaves only B.
        /// </summary>
        public void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget)
        {
            // If the actorDataModel is already selected, unselect it
            if (_selectedSacrifices.Contains(pActorDataModel))
            {
                _selectedSacrifices.Remove(pActorDataModel);
            }
            else
            {
                //Show Warning Popup for has Items
                if (HeroesInventoryModel.EquipmentInventoryModel.HasAnyItemEquipped(pActorDataModel))
                {
                    // The popup only informs; the hero is still added whether or not the popup is
                    // dismissed.
                    UiManager.Show(Common.Enums.Generated.UiElementNames.GENERIC_POPUP, new GenericPopupVO(Localize.Text("fusionSystem_fusionDialog_information_header"), Localize.Text("fusionSystem_fusionDialog_warning_hasRelics_description"), delegate () { }));
                }

                // If it's not selected, add it to the selected list
                _selectedSacrifices.Add(pActorDataModel);
            }

            // All three refreshes read from the updated list, so they must run after the add or
            // remove above.
            UpdateCount(_selectedSacrifices.Count);
            UpdateButtonStates();
            UpdateProgressBars(true);
        }

        #endregion Interface - Public

        #region Helper

        /// <summary>
        /// List filter installed in OnShow. It accepts only actor models that are not the hero
        /// being upgraded and not of the Elementals faction, so those never appear as sacrifice
        /// candidates.
        /// </summary>
        public bool FilterExstension(object data)
        {
            ActorDataModel aData = data as ActorDataModel;
            // For example, null data, the target hero itself, or any Elementals hero gives false.
            bool isValid = aData != null &&_currentSelection != aData && aData.FactionType != EFactionType.Elementals;
            return isValid;
        }

        private void UpdateCount(int count)
        {
            // Concatenating with an empty string turns the count into text, e.g. 3 becomes "3".
            SacrifcesSelectedCountTxt.text = string.Empty + count;
        }

        private void UpdateButtonStates()
        {
            _ConfirmUpgradeBtn.UpdateCost(DetermineCost());
            // The button is clickable only with at least one sacrifice selected. The cost is
            // refreshed in the same call so the label matches the selection.
            _ConfirmUpgradeBtn.interactable = (_selectedSacrifices.Count > 0);
        }

        void OnFinalizeUpgrade(Currency expectedHc1)
        {
            Debug.Log(" ---- SEND UPGRADE TO SERVER EHRE ----");
        }

        /// <summary>
        /// Runs the pre-fusion checks in order. With nothing selected it returns. If any sacrifice
        /// is in a formation and is the last hero of one, an error popup ends the flow. If a
        /// sacrifice is in a formation but not the last hero, a warning dialog asks to continue.
        /// Otherwise the confirmation popup opens directly.
        /// </summary>
        private void OnConfirmUpgradeClicked()
        {
            if (_selectedSacrifices.Count == 0)
            {
                return;
            }

            // Check if actor is member in formation
            bool containsSelectedHeroInFormation = false;
            for (int i = 0; i < _selectedSacrifices.Count; i++)
            {
                ActorDataModel actorToFuse = _selectedSacrifices[i];

                // Stops at the first sacrifice found in any formation; only the yes/no result is
                // needed.
                if (HeroesInventoryModel.IsInAnyFormation(actorToFuse.ServerID))
                {
                    containsSelectedHeroInFormation = true;
                    break;
                }
            }

            if (containsSelectedHeroInFormation)
            {
                // Blocked when a sacrifice is the single hero of a formation that holds it.
                bool containsLastHeroInFormation = _selectedSacrifices.Exists(pSacrifice => HeroesInventoryModel.IsLastHeroInAnyFormation(pSacrifice.ServerID));
                // Any single sacrifice that is the last hero of a formation blocks the whole
                // fusion.
                if (containsLastHeroInFormation)
                {
                    UiManager.Show(Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.ERROR_POPUP, new ErrorPopupVO(ClientErrorCodes.LAST_HERO_IN_FORMATION, delegate { }));
                    return;
                }
            }

            // Reached only when no sacrifice is the last hero of a formation.
            if (containsSelectedHeroInFormation)
            {
                ShowWarningDialog();
            }
            else
            {
                ConfirmFusion();
            }
        }

        /// <summary>
        /// The warning's confirm action is ConfirmFusion, so accepting it continues to the same
        /// confirmation popup as the direct path.
        /// </summary>
        public void ShowWarningDialog()
        {
            //Show Dialog
            UiManager.Show(Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.ERROR_POPUP, new ErrorPopupVO("fusionSystem_fusionDialog_warning_inFormation_title"
                                                                                                                          , "fusionSystem_fusionDialog_warning_inFormation_description"
                                                                                                                          , ConfirmFusion
                                                                                                                          , delegate { }));
        }

        /// <summary>
        /// Opens the confirmation popup with the cost currency from DetermineCost, the target hero
        /// and the current sacrifice list. ResetAfterFusion is handed over as the popup's
        /// completion action.
        /// </summary>
        public void ConfirmFusion()
        {
            UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.CHARACTER_UPGRADE_CONFIRMATION_POPUP, new CharacterUpgradeConfirmationPopupVO(DetermineCost().Currency, _currentSelection, _selectedSacrifices, ResetAfterFusion, 13, Localize.Text("fusionSystem_fusionConfirmationDialog_information_description"), Localize.Text("fusionSystem_fusionConfirmationDialog_title_header")), _characterManagementDialog.rectTransform());
        }

        /// <summary>
        /// Closes the whole character management dialog, not only this tab.
        /// </summary>
        private void ResetAfterFusion()
        {
            _characterManagementDialog.Close();
        }

        /// <summary>
        /// The currency id comes from the base fusion cost for the target's faction. The amount is
        /// the sum of each sacrifice's cost, looked up by that sacrifice's star count. For example,
        /// sacrifices with 3 and 5 stars costing 100 and 400 give a total of 500; with no
        /// sacrifices the amount is 0.
        /// </summary>
        private CostVO DetermineCost()
        {
            // Only the Id of the base cost is used; its amount is ignored.
            int currencyId = FusionsBalancingModel.GetFusionCost((int)EFusionFactors.Base, _currentSelection.FactionType).Id;
            long currencyAmount = 0;
            for (int i = 0; i < _selectedSacrifices.Count; i++)
            {
                Currency factorCost = FusionsBalancingModel.GetFusionCost(_selectedSacrifices[i].Stars, _currentSelection.FactionType);
                currencyAmount = currencyAmount + factorCost.Amount;
            }

            CostVO cost = new CostVO(new Currency(currencyId, currencyAmount));
            return cost;
        }

        /// <summary>
        /// Sums the instant, upgrade and transcendence XP over all sacrifices and projects them
        /// onto the target's current levels. Passing true animates the bars, as after a selection
        /// change; false fills them directly, as on open.
        /// </summary>
        private void UpdateProgressBars(bool animate)
        {
            // Calulate xp for the progress bars
            float instantUpgradeXp = 0;
            float upgradeXp = 0;
            float transcendenceXp = 0;

            for (int i = 0; i < _selectedSacrifices.Count; i++)
            {
                ActorDataModel sacraficialActor = _selectedSacrifices[i];

                // Each value depends on both the target and the individual sacrifice, so the
                // totals are sums of pairwise results.
                instantUpgradeXp += FusionsBalancingModel.CalculateInstantUpgrade(_currentSelection, sacraficialActor);
                upgradeXp += FusionsBalancingModel.CalculateUpgradeProgress(_currentSelection, sacraficialActor);
                transcendenceXp += FusionsBalancingModel.CalculateTranscendence(_currentSelection, sacraficialActor);
            }

            #region Upgrade Bar

            // Update Upgrade xp info
            int currentXp = _currentSelection.GetXp(ELevelLikeThing.UPGRADE);
            int currentLevel = _currentSelection.GetLevel(ELevelLikeThing.UPGRADE);
            int maxLevel = _currentSelection.GetMaxLevel(ELevelLikeThing.UPGRADE);
            int xpForNextLevel;

            // Rolls the projected XP through as many levels as it covers, stopping at maxLevel.
            // For example: level 2, 30 XP, 90 gained, 100 needed for level 3. Since 30+90 ≥ 100,
            // the bar reaches level 3 with 20 left. If level 4 needs 150, the loop stops, and the
            // bar shows level 3, current 0, increase 20, 150 to next.
            while (true)
            {
                xpForNextLevel = _currentSelection.GetRequiredXpForUpgradeLevel(currentLevel + 1);
                if (currentLevel < maxLevel && currentXp + upgradeXp >= xpForNextLevel)
                {
                    currentLevel++;
                    // After a level-up, the leftover gain is stored in upgradeXp and currentXp
                    // drops to 0, so the next pass compares only the carried-over amount.
                    upgradeXp = currentXp + upgradeXp - xpForNextLevel;
                    currentXp = 0;
                }
                else
                {
                    break;
                }
            }

            // Update Upgrade ProgressBar
            upgradeProgressBar.SetInfo(new ProgressBarWithExtraVO()
            {
                currentLevel = currentLevel,
                maxLevel = maxLevel,
                currentXp = currentXp,
                xpIncrease = (int)upgradeXp,
                xpForNextLevel = xpForNextLevel,
                maxLevelTextId = "characterManagement_upgrade_upgrade_maxlevel_reached_label",
                animate = animate,
            }, "characterManagement_upgrade_upgrade_progress_label");

            #endregion Upgrade Bar

            #region Transcendence Bar

            // Update Transcendence xp info
            currentXp = _currentSelection.GetXp(ELevelLikeThing.OVERPOWER);
            currentLevel = _currentSelection.GetLevel(ELevelLikeThing.OVERPOWER);
            maxLevel = _currentSelection.GetMaxLevel(ELevelLikeThing.OVERPOWER);

            // Same roll-over as the upgrade bar, using transcendence XP and the transcendence
            // level requirements.
            while (true)
            {
                xpForNextLevel = _currentSelection.GetRequiredXpForTranscendenceLevel(currentLevel + 1);
                if (currentLevel < maxLevel && currentXp + transcendenceXp >= xpForNextLevel)
                {
                    currentLevel++;
                    transcendenceXp = currentXp + transcendenceXp - xpForNextLevel;
                    currentXp = 0;
                }
                else
                {
                    break;
                }
            }

            // Update Transcendence ProgressBar
            transcendenceProgressBar.SetInfo(new ProgressBarWithExtraVO()
            {
                currentLevel = currentLevel,
                maxLevel = maxLevel,
                currentXp = currentXp,
                xpIncrease = (int)transcendenceXp,
                xpForNextLevel = xpForNextLevel,
                maxLevelTextId = "characterManagement_upgrade_trans_maxlevel_reached_label",
                animate = animate,
            }, "characterManagement_upgrade_trans_progress_label");

            #endregion Transcendence Bar
            #region Instant Bar

            // The instant bar uses a fixed scale from 0 to 100 at level 0 of 1, and only the
            // summed instant value fills it.
            instantUpgradeProgressBar.SetInfo(new ProgressBarWithExtraVO()
            {
                currentLevel = 0,
                maxLevel = 1,
                currentXp = 0,
                xpIncrease = (int)instantUpgradeXp,
                xpForNextLevel = 100,
                maxLevelTextId = string.Empty,
                animate = animate,
            }, "characterManagement_upgrade_instant_upgrade_label");

            #endregion Instant Bar
        }

        /// <summary>
        /// Called from both fusion listeners. It deselects the list with true, clears the
        /// sacrifices, and refreshes count, cost, button, animated bars and info icons.
        /// </summary>
        private void ResetAll()
        {
            _characterManagementDialog.MainCharacterListWidget.DeselectAll(true);
            _selectedSacrifices.Clear();
            UpdateCount(_selectedSacrifices.Count);
            UpdateButtonStates();
            UpdateProgressBars(true);
            UpdateCharacterInfoIcons();
        }

        #endregion Helper

        #region Listeners

        /// <summary>
        /// A failed fusion resets the selection the same way a successful one does; the error code
        /// is not used here.
        /// </summary>
        void FusionFailCallback(int pError)
        {
            ResetAll();
        }

        /// <summary>
        /// The updated actor and earned value are not used; only the reset runs.
        /// </summary>
        void FusionSuccessCallback(ActorDataModel pOldActorDataModel, ActorDataModel pUdatedActorDataModel, int pTyrannyEarned)
        {
            ResetAll();
        }

        /// <summary>
        /// Refreshes the info icons from the current target hero. Called on show and after each
        /// reset.
        /// </summary>
        private void UpdateCharacterInfoIcons()
        {
            characterInfoIconsWidget.UpdateData(_currentSelection);
        }

        #endregion Listeners
    }
}
