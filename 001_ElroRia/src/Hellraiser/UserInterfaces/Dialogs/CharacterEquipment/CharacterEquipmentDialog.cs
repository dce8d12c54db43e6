/*
 * Controls a two-mode equipment dialog for one hero: an inventory view and a rank-up view, which
 * share a single equipment list widget. Clicks on list items go to whichever view is active, and
 * lock toggles go only to the rank-up view. Switching to rank-up shows the lock toggle and adds
 * currency id 22 to the currency bar; switching back undoes both. Close and the back button step
 * back from rank-up to inventory, and only a close from the inventory view runs the callback,
 * destroys widgets and closes the dialog. Performance tracking runs while the component is
 * enabled.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.Equipment.Commands;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Account.Models;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class CharacterEquipmentDialog : AViewController<CharacterEquipmentDialogVO>
    {
        /// <summary>
        /// The same list instance is passed to both other widgets, so it is the single source of
        /// item clicks for either mode.
        /// </summary>
        private MainEquipmentListWidget mainEquipmentListWidget;
        private CharacterEquipmentInventoryVerticalWidget characterEquipmentInventoryWidget;
        private CharacterEquipmentRankUpWidget characterEquipmentRankUpWidget;

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        [Inject]
        public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        [Inject]
        public HeroUnequipItemPreServerSignal HeroUnequipItemPreServerSignal { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public HeroEquipItemPreServerSignal HeroEquipItemPreServerSignal { get; set; }

        [Inject]
        public ConstantBalancingModel ConstantBalancingModel { get; set; }

        [Inject]
        public HeroSwapItemPreServerSignal HeroSwapItemPreServerSignal { get; set; }

        [Inject]
        public SellEquipmentPreServerSignal SellEquipmentPreServerSignal { get; set; }

        [Inject]
        public UpgradeEquipmentPreServerSignal UpgradeEquipmentPreServerSignal { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        public override void Initialize()
        {
            // The list widget must be created first, because the inventory and rank-up widgets
            // both receive it when they initialize.
            mainEquipmentListWidget = GetWidgetInstance<CharacterManagementDialog.MainEquipmentListWidget>();
            mainEquipmentListWidget.Initialize(OnItemClick, OnLockClicked, SellEquipmentPreServerSignal, CharacterManagementCallbacks, EquipmentInventoryModel, HeroesInventoryModel, UiManager);
            // The dialog opens in inventory mode, where the lock toggle is not used; it is shown
            // only in rank-up mode.
            mainEquipmentListWidget.HideLockSlotsToggle();

            characterEquipmentInventoryWidget = GetWidgetInstance<CharacterEquipmentInventoryVerticalWidget>();
            characterEquipmentInventoryWidget.Initialize(Properties.hero, mainEquipmentListWidget, this);

            characterEquipmentRankUpWidget = GetWidgetInstance<CharacterEquipmentRankUpWidget>();
            characterEquipmentRankUpWidget.Initialize(mainEquipmentListWidget, this);
            // Starting with rank-up hidden makes the inventory widget the active one, which is
            // what OnItemClick and Close test.
            characterEquipmentRankUpWidget.SetActive(false);

            TrackReady();
        }

        /// <summary>
        /// Switches to rank-up mode for the given item by hiding the inventory widget, showing the
        /// rank-up widget and lock toggle, and extending the currency bar with id 22;
        /// ShowRelicEquipContent reverses each step.
        /// </summary>
        public void ShowRelicUpgradeContent(EquipmentItemVO pEquipmentItemVo)
        {
            characterEquipmentInventoryWidget.SetActive(false);
            characterEquipmentRankUpWidget.SetActive(true);
            characterEquipmentRankUpWidget.UpdateEquipmentItem(pEquipmentItemVo);
            mainEquipmentListWidget.ShowLockSlotsToggle();
            BarDisplayInformation.CurrencyIdsToDisplay.Add(22);
            UiManager.ShowCurrencies(new List<int>
            {
                1,
                2,
                22
            });
        }

        private void OnEnable()
        {
            // Uses the same tracking key as OnDisable so each start is matched by a stop.
            Things.Get<TrackingManager>().StartPerformanceTracking("RELIC_MANAGEMENT_DIALOG");
        }

        private void OnDisable()
        {
            Things.Get<TrackingManager>().StopPerformanceTracking("RELIC_MANAGEMENT_DIALOG");
        }

        private void OnItemClick(EquipmentIconComponent pEntry)
        {
            // Routing assumes exactly one of the two widgets is active at a time, as the mode
            // switches ensure.
            if (characterEquipmentInventoryWidget.IsActive)
            {
                characterEquipmentInventoryWidget.OnItemClick(pEntry);
            }
            else
            {
                characterEquipmentRankUpWidget.OnItemClick(pEntry);
            }
        }

        private void OnLockClicked(bool toggled)
        {
            // Lock toggles are ignored while the inventory view is showing.
            if (characterEquipmentRankUpWidget.IsActive)
            {
                characterEquipmentRankUpWidget.OnLockClicked(toggled);
            }
        }

        public override void OnBackClick()
        {
            Close();
        }

        /// <summary>
        /// Close takes two steps from rank-up mode: the first call returns to the inventory view,
        /// and a second call finalizes. OnBackClick takes the same path.
        /// </summary>
        public override void Close()
        {
            if (characterEquipmentInventoryWidget.IsActive)
            {
                FinalizeClose();
            }
            else
            {
                ShowRelicEquipContent();
            }
        }
        public void ShowRelicEquipContent()
        {
            // The rank-up widget is closed through its own Close here, not hidden with
            // SetActive(false) as the inventory widget is elsewhere.
            characterEquipmentRankUpWidget.Close();
            characterEquipmentInventoryWidget.SetActive(true);
            mainEquipmentListWidget.HideLockSlotsToggle();
            BarDisplayInformation.CurrencyIdsToDisplay.Remove(22);
            UiManager.ShowCurrencies(new List<int>
            {
                1,
                2
            });
        }

        private void FinalizeClose()
        {
            // The callback is optional; when present it runs before the widgets are destroyed and
            // the base close happens.
            if (Properties.OnCloseCallback != null)
            {
                Properties.OnCloseCallback();
            }
            mainEquipmentListWidget.Destroy();
            characterEquipmentInventoryWidget.Destroy();
            base.Close();
        }
    }
}
