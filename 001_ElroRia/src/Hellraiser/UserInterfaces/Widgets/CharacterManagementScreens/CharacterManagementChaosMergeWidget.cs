/*
 * Runs the chaos-merge panel of the character management dialog. The hero selected in the shared
 * character list becomes the merge target, and the heroes picked from the list afterwards fill the
 * sacrifice slot. Init must run first, because every helper property reads its model through the
 * stored root dialog. While the panel is shown, FilterExstension limits the shared list to
 * eligible sacrifices, and OnHide selects the target in the list again. Confirming goes through
 * formation checks and then a cost confirmation popup, then dispatches the merge signal and
 * listens once for either the success or the failure callback.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens
{
    public class CharacterManagementChaosMergeWidget : Widget, ICharactermanagementContent
    {
        [SerializeField]
        private TextMeshProUGUI UnknownTxt;

        [SerializeField]
        private TextMeshProUGUI TitleTxt;

        [SerializeField]
        private TextMeshProUGUI DescriptionTxt;

        private CharacterManagementDialog _characterManagementDialog;

        private UICostButton _ConfirmChaosMergeBtn;

        private CharacterStarsWidget _starsWidget;

        private CharacterIconWidget _selectedHeroSlot;

        private CharacterIconWidget _sacrificeHeroSlot;

        /// <summary>
        /// The hero to be merged, read from the list's selected icon in OnShow; it stays fixed
        /// while the sacrifice changes, and OnHide uses its ServerID to select it again.
        /// </summary>
        private ActorDataModel _currentSelection;

        /// <summary>
        /// These four properties forward to the root dialog, so they throw a NullReferenceException
        /// if read before Init has stored it.
        /// </summary>
        private HeroesInventoryModel HeroesInventoryModel
        {
            get
            {
                return _characterManagementDialog.HeroesInventoryModel;
            }
        }

        private CharacterManagementCallbacks CharacterManagementCallbacks
        {
            get
            {
                return _characterManagementDialog.CharacterManagementCallbacks;
            }
        }

        private UIManager UiManager
        {
            get
            {
                return _characterManagementDialog.UiManager;
            }
        }

        private CombinationCostModel CombinationCostModel
        {
            get
            {
                return _characterManagementDialog.CombinationCostModel;
            }
        }

        /// <summary>
        /// Actor seeds the target slot and the first cost from its star count, and the sacrifice
        /// slot starts empty and unlocked; the click listener added here is removed in Destroy.
        /// </summary>
        public void Init(CharacterManagementDialog rootDialog, ActorDataModel Actor)
        {
            _characterManagementDialog = rootDialog;
            UnknownTxt.text = Localize.Text("characterManagement_chaos_unknown_name");
            TitleTxt.text = Localize.Text("characterManagement_chaos_title");
            DescriptionTxt.text = Localize.Text("characterManagement_chaos_description");
            _ConfirmChaosMergeBtn = GetButtonByContainerName("ChaosMergeButtonContainer") as UICostButton;
            _ConfirmChaosMergeBtn.onClick.AddListener(OnConfirmChaosMergeClicked);
            // The cost shown here comes from Actor.Stars; OnShow computes it again for whichever
            // hero is selected when the panel opens.
            _ConfirmChaosMergeBtn.Initialize(new CostVO(CombinationCostModel.GetCost(Actor.Stars)), OnFinalizeChaosMerge, _characterManagementDialog.rectTransform(), 11, Localize.Text("combinationSystem_combinationDialog_button_combine") + Environment.NewLine);
            _selectedHeroSlot = this.GetWidgetByContainerName<CharacterIconWidget>("SelectedHeroIconContainer");
            _selectedHeroSlot.Init(Actor);
            _sacrificeHeroSlot = this.GetWidgetByContainerName<CharacterIconWidget>("SacrificeHeroIconContainer");
            _sacrificeHeroSlot.SetSlotInfo(0, pLock: false);
            _sacrificeHeroSlot.ResetData();
            _starsWidget = this.GetWidgetInstance<CharacterStarsWidget>();
            // The stars widget starts with no data; OnShow sets the star values each time the
            // panel opens.
            _starsWidget.Init(null, false, false);
        }

        public void Destroy()
        {
            _ConfirmChaosMergeBtn.onClick.RemoveListener(OnConfirmChaosMergeClicked);
        }

        public void OnShow()
        {
            base.gameObject.SetActive(value: true);
            // If no icon is selected, or it is not a CharacterIconWidget, the member access on the
            // null cast result throws.
            _currentSelection = ((_characterManagementDialog.MainCharacterListWidget.SelectedIcon as CharacterIconWidget).data as ActorDataModel);
            _characterManagementDialog.BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Heroes_ChaosMerge;
            // Installing this filter limits the shared list to valid sacrifices for the current
            // target while the panel is open.
            _characterManagementDialog.MainCharacterListWidget.SetFilterExtensionFunction(FilterExstension);
            _selectedHeroSlot.UpdateWithData(_currentSelection);
            _ConfirmChaosMergeBtn.UpdateCost(new CostVO(CombinationCostModel.GetCost(_currentSelection.Stars)));
            // Every value is set to one above the target's rank, e.g. a 3-star target configures
            // the widget with 4, 4, 4.
            _starsWidget.ConfigStars(_currentSelection.Stars + 1, _currentSelection.Stars + 1, _currentSelection.Stars + 1);
            // Clearing the sacrifice on each show stops an earlier pick from carrying over, so
            // UpdateButtonStates then disables the button.
            _sacrificeHeroSlot.ResetData();
            UpdateButtonStates();
        }

        public void OnHide()
        {
            base.gameObject.SetActive(value: false);
            // Selects the target in the list again, so the list ends on the target rather than on
            // the last sacrifice picked.
            _characterManagementDialog.MainCharacterListWidget.SelectByActorID(_currentSelection.ServerID);
            _sacrificeHeroSlot.SetSlotInfo(0, pLock: false);
            _sacrificeHeroSlot.ResetData();
        }

        /// <summary>
        /// Any hero passed here replaces the sacrifice; eligibility is checked only by
        /// FilterExstension, not in this method.
        /// </summary>
        public void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget)
        {
            _sacrificeHeroSlot.UpdateWithData(pActorDataModel);
            UpdateButtonStates();
        }

        /// <summary>
        /// Accepts an entry only if it is an ActorDataModel that is a different object from the
        /// target, has the same star count, passes CanChaosMerge and is not an Elementals hero. Any
        /// other data is rejected. With a 3-star target, another 3-star hero passes and a 4-star
        /// hero does not.
        /// </summary>
        public bool FilterExstension(object data)
        {
            ActorDataModel actorDataModel = data as ActorDataModel;
            if (actorDataModel != null)
            {
                return !ReferenceEquals(_currentSelection, actorDataModel) && (_currentSelection.Stars == actorDataModel.Stars)
                    && actorDataModel.CanChaosMerge() && (actorDataModel.FactionType != EFactionType.Elementals);
            }
            return false;
        }

        private void UpdateButtonStates()
        {
            // The confirm button is usable only while the sacrifice slot holds a hero.
            _ConfirmChaosMergeBtn.interactable = (!(_sacrificeHeroSlot.ActorDataModel == null));
        }

        private void OnFinalizeChaosMerge(Currency expectedHc1)
        {
            Debug.Log(" ---- SEND CHAOS MERGE TO SERVER HERE ----");
        }

        private void OnConfirmChaosMergeClicked()
        {
            // Without both heroes there is nothing to merge, so the click is ignored.
            if (_currentSelection == null || _sacrificeHeroSlot.ActorDataModel == null)
            {
                return;
            }
            bool isInAnyFormation = HeroesInventoryModel.IsInAnyFormation(_currentSelection.ServerID);
            bool isInAnyFormation2 = HeroesInventoryModel.IsInAnyFormation(_sacrificeHeroSlot.HeroID);
            bool isWarningMinimumHeroes = false;
            // Warns when the merge would empty formation 0. If both heroes are in formations, that
            // formation must hold exactly 2; if only one is, it must hold exactly 1. E.g. target
            // in a formation, sacrifice not, formation 0 holding 1 hero gives a warning.
            if (isInAnyFormation || isInAnyFormation2)
            {
                if (isInAnyFormation && isInAnyFormation2)
                {
                    isWarningMinimumHeroes = (HeroesInventoryModel.GetFormation(0).heroesCount == 2);
                }
                else
                {
                    isWarningMinimumHeroes = (HeroesInventoryModel.GetFormation(0).heroesCount == 1);
                }
            }

            if (isWarningMinimumHeroes)
            {
                // The warning popup has only an empty callback, so in this case the merge does not
                // go ahead.
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO((-8), delegate
                {
                }), null);
            }
            else if (isInAnyFormation || isInAnyFormation2)
            {
                // Heroes in a formation get a warning first; the first delegate continues to
                // StartChaosMerge and the second does nothing.
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("combinationSystem_combinationDialog_warning_inFormation_title", "combinationSystem_combinationDialog_warning_inFormation_description", delegate
                {
                    StartChaosMerge();
                }, delegate
                {
                }), null);
            }
            else
            {
                StartChaosMerge();
            }
        }

        /// <summary>
        /// Shows the confirmation popup with the cost for the target's current stars and both
        /// heroes, and passes OnConfirmChaosMerge as the callback for confirming.
        /// </summary>
        private void StartChaosMerge()
        {
            UiManager.Show(UiElementNames.CHARACTER_MERGE_CONFIRMATION_POPUP, new CharacterMergeConfirmationPopupVO(CombinationCostModel.GetCost(_currentSelection.Stars), _currentSelection, _sacrificeHeroSlot.ActorDataModel, OnConfirmChaosMerge, 11, Localize.Text("combinationSystem_combinationConfirmationDialog_information_description"), Localize.Text("combinationSystem_combinationConfirmationDialog_title_header"), 1f), _characterManagementDialog.rectTransform());
        }

        private void OnConfirmChaosMerge(Currency ExpectHC1Cost)
        {
            // The listeners are added before the dispatch so that the reply finds them; each
            // handler removes both, so repeated merges do not stack handlers.
            CharacterManagementCallbacks.ChaosMergeSuccessCallback.AddListener(CombinationSuccessCallback);
            CharacterManagementCallbacks.ChaosMergeFailCallback.AddListener(CombinationFailCallback);
            // The payload is the target's ServerID, the sacrifice's ServerID and the cost the
            // player confirmed.
            _characterManagementDialog.DoChaosMergePreServerSignal.Dispatch(new CombinationVO(_currentSelection.ServerID, _sacrificeHeroSlot.ActorDataModel.ServerID, ExpectHC1Cost));
        }

        private void CombinationSuccessCallback(ChaosMergeDataModel chaosDataModel)
        {
            CharacterManagementCallbacks.ChaosMergeSuccessCallback.RemoveListener(CombinationSuccessCallback);
            CharacterManagementCallbacks.ChaosMergeFailCallback.RemoveListener(CombinationFailCallback);
            // On success the whole dialog closes before the success popup opens with the returned
            // merge data.
            _characterManagementDialog.Close();
            UiManager.Show(UiElementNames.CHARACTER_CHAOS_MERGE_SUCCESS_POPUP, new CharacterChaosMergeSuccessPopupVO(chaosDataModel), null);
        }

        private void CombinationFailCallback(int pError)
        {
            CharacterManagementCallbacks.ChaosMergeSuccessCallback.RemoveListener(CombinationSuccessCallback);
            CharacterManagementCallbacks.ChaosMergeFailCallback.RemoveListener(CombinationFailCallback);
            // On failure the dialog stays open and the error code is shown in an error popup.
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, null, null), null);
        }
    }
}
