/*
 * Drives the screen where one hero, chosen by id, is fused by sacrificing another hero picked from
 * a filtered scroll list. Initialize builds the target icon and the sacrifice slot icons, and
 * starts a one-entry sacrifice list. It also hides the cost until a hero is picked. Each pick
 * through OnHeroSelect fills slot 0, looks up the failure bonus chance and refreshes the cost. The
 * action button calls OnStartFusion, which checks formation membership and then opens an error, a
 * warning or the confirmation popup; that popup's callback, ResetAfterFusion, reloads the hero and
 * clears the picks. heroSelected, heroesToSacrify, failureBonusChance and fusionCost carry state
 * between these steps.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs
{
    using UnityEngine.UI;

    using UnityEngine;

    internal class CharacterFusionDialog : BaseCharacterManagementVC<CharacterFusionDialogVO>
    {
        [SerializeField] UnityEngine.UI.Button actionButton;
        [SerializeField] UnityEngine.UI.Text fusionBonusText;
        [SerializeField] private UnityEngine.Transform fusionCharacterTransform;
        [SerializeField] private UnityEngine.Transform othersCharactersTransform;

        private ActorDataModel currentHeroToFuse;
        private CharacterIconWidget _currentUpgradeCharacterIconWidget;
        private CharacterIconWidget _currentCharacterIconWidget;
        /// <summary>
        /// One icon per fusion slot, created in InitSlots; indexes line up with heroesToSacrify,
        /// and OnHeroSelect only ever writes slot 0.
        /// </summary>
        private List<CharacterIconWidget> slotsCharacterIconComponent;
        /// <summary>
        /// Last cost read by SetCost and handed to the confirmation popup; SetCost leaves it
        /// unchanged when no cost entry is found, and ResetAfterFusion zeroes it.
        /// </summary>
        private Currency fusionCost;
        /// <summary>
        /// Raw chance from the balancing model for the current pick; only the slider sees it capped
        /// at 100, while the slot icon and confirmation popup get the uncapped value.
        /// </summary>
        private int failureBonusChance;
        /// <summary>
        /// Gate for OnStartFusion; set only in OnHeroSelect and cleared in ResetAfterFusion.
        /// </summary>
        private bool heroSelected;
        /// <summary>
        /// Picked sacrifices by slot index; Initialize clears it and then adds one null entry so
        /// slot 0 can be assigned by index.
        /// </summary>
        private List<ActorDataModel> heroesToSacrify = new List<ActorDataModel>();

        [Inject]
        public FusionsBalancingModel FusionBalancingModel { get; set; }

        UpgradeSuccessSliderWidget upgradeSuccessSliderWidget;
        private CurrencyDisplayerWidget currencyDisplayerWidget;

        protected override void Awake()
        {
            base.Awake();

            slotsCharacterIconComponent = new List<CharacterIconWidget>();
        }

        public override void Initialize()
        {
            base.Initialize();

            heroSelected = false;
            heroesToSacrify.Clear();
            currentHeroToFuse = HeroesInventoryModel.GetHero(Properties.FusionHeroId);
            upgradeSuccessSliderWidget = GetWidgetInstance<UpgradeSuccessSliderWidget>();
            actionButton.interactable = false;
            // Paired with the RemoveListener call in Close.
            actionButton.onClick.AddListener(OnStartFusion);
            currencyDisplayerWidget = GetWidgetInstance<CurrencyDisplayerWidget>();

            CreateUpgradeCharacterIconComponent(currentHeroToFuse);
            // Runs while heroesToSacrify is still empty, so SetCost takes its null branch and
            // hides the cost display until a hero is picked.
            SetCost();
            InitSlots(currentHeroToFuse);
            scrollView.SetFilter(Filter);

            // Gives SetHeroInformation an index 0 to overwrite; the list was just cleared, so
            // without this entry that assignment would throw.
            heroesToSacrify.Add(null);

            CheckHelpDialog();

            if (txtHeroCountField != null)
            {
                // Shows the list count against the inventory cap, e.g. 12 entries and a cap of 50
                // give "12/50".
                txtHeroCountField.text = scrollView.DataList.Count + "/" + HeroesInventoryModel.Cap;
            }

            TrackReady();
        }

        private void CreateUpgradeCharacterIconComponent(ActorDataModel currentActorDataModel)
        {
            _currentUpgradeCharacterIconWidget = Things.Get<IconFactory>().CreateCharacterIcon(currentActorDataModel, fusionCharacterTransform.rectTransform());
        }

        private void SetCost()
        {
            FusionCostVO currentCost = null;
            // Count is 0 only on the first call from Initialize; the lookup then uses just the
            // target's stars and faction, not the sacrifice.
            if (heroesToSacrify.Count > 0)
            {
                currentCost = FusionBalancingModel.GetFusionCostVO(currentHeroToFuse.Stars, currentHeroToFuse.FactionType);
            }

            if (currentCost != null)
            {
                currencyDisplayerWidget.gameObject.SetActive(true);
                fusionCost = currentCost.Cost;
                currencyDisplayerWidget.Show(currentCost.Cost);
            }
            else
            {
                currencyDisplayerWidget.gameObject.SetActive(false);
            }
        }

        private void InitSlots(ActorDataModel currentActorDataModel)
        {
            // Each slot icon is first built from the target hero's data, then given a 1-based slot
            // number, so index 0 is shown as 1.
            for (int i = 0; i < Properties.FusionSlots; i++)
            {
                CharacterIconWidget icon =
                    Things
                        .Get<IconFactory>()
                        .CreateCharacterIcon(currentActorDataModel, othersCharactersTransform.rectTransform())
                        .GetComponent<CharacterIconWidget>();

                icon.SetSlotInfo(i + 1, false);

                slotsCharacterIconComponent.Add(icon);
            }
        }

        private void CheckHelpDialog()
        {
            bool hasSeen = Things.Get<IAccountPreferenceModel>().GetBool(EPreferenceKey.IsFusionHelpDisplayed);

            // The help dialog opens automatically while the preference flag is still false.
            if (hasSeen == false)
            {
                OnPressHelp();
            }
        }

        protected override void OnHeroSelect(GameObject scrollentryview, object data)
        {
            ActorDataModel heroToSacrifice = (ActorDataModel)data;

            // Deselects the previous pick so only one list entry stays highlighted.
            if (_currentCharacterIconWidget != null)
            {
                _currentCharacterIconWidget.SetSelection(false);
            }
            CharacterIconWidget other = scrollentryview.GetComponent<CharacterIconWidget>();
            other.SetSelection(true);
            SetHeroInformation(0, other, heroToSacrifice);
            _currentCharacterIconWidget = other;
            // Completes any running punch first so repeated picks do not stack scale tweens on the
            // same transform.
            CompleteRunningAnimations();
            othersCharactersTransform.DOPunchScale(new Vector3(0.1f, 0.1f, 0.0f), 0.55f, 11, 1f);
            actionButton.interactable = true;
            heroSelected = true;
        }

        private void CompleteRunningAnimations()
        {
            othersCharactersTransform.DOKill(true);
        }

        void SetHeroInformation(int slot, CharacterIconWidget other, ActorDataModel heroToSacrificeDataModel)
        {
            slotsCharacterIconComponent[slot].ResetGraphics(other.IconSprite);
            slotsCharacterIconComponent[slot].UpdateWitOther(other);
            heroesToSacrify[slot] = heroToSacrificeDataModel;
            // Chance depends on the target's stars and on the sacrifice's stars, upgrade level and
            // level.
            failureBonusChance = FusionBalancingModel.GetFailureBonusChance(currentHeroToFuse.Stars,
                heroToSacrificeDataModel.Stars,
                heroToSacrificeDataModel.GetLevel(
                  ELevelLikeThing.UPGRADE),
                heroToSacrificeDataModel.GetLevel(
                    ELevelLikeThing.LEVEL));

            slotsCharacterIconComponent[slot].SetChance(failureBonusChance);
            // Only the slider is capped: a chance of 130 shows as 100 while failureBonusChance
            // keeps 130.
            int conditionValue = Mathf.Min(failureBonusChance, 100);
            upgradeSuccessSliderWidget.UpdateFusionBonus(conditionValue);
            SetCost();
        }

        private void SetFusionChance(int pChance)
        {
            upgradeSuccessSliderWidget.UpdateFusionBonus(0);
            upgradeSuccessSliderWidget.UpdateFusionChance(pChance);
        }

        public void OnStartFusion()
        {
            if (!heroSelected)
            {
                return;
            }

            bool show = false;
            bool inOne = false;
            CompleteRunningAnimations();
            // First pass: stop at the first slot whose hero sits in any formation.
            for (int i = 0; i < slotsCharacterIconComponent.Count; i++)
            {
                CharacterIconWidget component = slotsCharacterIconComponent[i];
                if (HeroesInventoryModel.IsInAnyFormation(component.HeroID))
                {
                    show = true;
                    break;
                }
            }

            if (show)
            {
                // When a slot's hero is the single hero of a formation that holds it, fusion is
                // blocked with an error popup instead of a warning.
                inOne = slotsCharacterIconComponent.Exists(pSlot => HeroesInventoryModel.IsLastHeroInAnyFormation(pSlot.HeroID));

                if (inOne)
                {
                    // The empty callback does nothing and the method returns, so no warning or
                    // confirmation popup opens.
                    UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(-8, () => { }));
                    return;
                }
            }

            // A slot hero in a formation, but not its last hero, gets a warning with ConfirmFusion
            // as the accept action; otherwise the confirmation opens directly.
            if (show)
            {
                ShowWarningDialog();
            }
            else
            {
                ConfirmFusion();
            }
        }

        public override void Close()
        {
            CompleteRunningAnimations();
            actionButton.onClick.RemoveListener(OnStartFusion);

            // The caller's callback runs before the base close.
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }

            base.Close();
        }

        public void OnSortInventory()
        {
        }

        public void ShowWarningDialog()
        {
            UiManager.Show(UiElementNames.ERROR_POPUP,
                new ErrorPopupVO("fusionSystem_fusionDialog_warning_inFormation_title"
                    , "fusionSystem_fusionDialog_warning_inFormation_description", ConfirmFusion
                    , () => { }));
        }

        public void ConfirmFusion()
        {
            // Passes the cost, target hero, sacrifice list and uncapped failureBonusChance to the
            // confirmation popup, which gets ResetAfterFusion as its callback.
            UiManager.Show(UiElementNames.CHARACTER_UPGRADE_CONFIRMATION_POPUP
            , new CharacterUpgradeConfirmationPopupVO(fusionCost, currentHeroToFuse, heroesToSacrify,
            ResetAfterFusion, 13, Localize.Text("fusionSystem_fusionConfirmationDialog_information_description"),
            Localize.Text("fusionSystem_fusionConfirmationDialog_title_header"), failureBonusChance)
            , this.rectTransform());
        }

        private void ResetAfterFusion()
        {
            // Re-reads the hero by id to get its state after the fusion.
            ActorDataModel newHero = HeroesInventoryModel.GetHero(Properties.FusionHeroId);

            // When the hero cannot be upgraded further the dialog closes, but the reset below
            // still runs afterwards.
            if (!newHero.CanUpgrade())
            {
                Close();
            }
            heroSelected = false;
              // Entries are set to null rather than removed, so slot 0 stays assignable for the
              // next pick.
              for (int i = 0; i < heroesToSacrify.Count; i++)
              {
                heroesToSacrify[i] = null;
              }
              for (int i = 0; i < slotsCharacterIconComponent.Count; i++)
              {
                // Every slot is relabelled 1 here, unlike InitSlots, which numbers them 1 to
                // FusionSlots.
                slotsCharacterIconComponent[i].SetSlotInfo(1, false);
              } 
            currentHeroToFuse = newHero;
            _currentUpgradeCharacterIconWidget.UpdateWithData(newHero);
            fusionCost = new Currency(0, 0L);
            currencyDisplayerWidget.gameObject.SetActive(false);
            scrollView.SetFilter(Filter);
            scrollView.ClearSelected();
            // _currentCharacterIconWidget is set here because the confirmation is only reached
            // with heroSelected true, which OnHeroSelect sets after assigning this widget.
            _currentCharacterIconWidget.SetSelection(false);
        }

        bool Filter(object obj)
        {
            // Removes the target hero from the list so it cannot be picked as its own sacrifice;
            // every other hero passes.
            ActorDataModel hero = (ActorDataModel)obj;
            bool contains = Properties.FusionHeroId == hero.ServerID;

            return !contains;
        }
    }
}
