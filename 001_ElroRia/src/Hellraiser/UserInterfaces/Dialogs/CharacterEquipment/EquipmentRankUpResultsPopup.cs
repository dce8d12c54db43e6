/*
 * Shows the results popup after an equipment rank-up attempt. Initialize picks the success or
 * failure title and shows the item's icon and name from its state before the rank-up. It then
 * passes that state, the results and the inventory model to a details widget that presents the
 * outcome. The tyranny reward widget's parent is activated only when the results report a positive
 * amount earned. Close removes its own button listener, closes the base view and only then runs
 * the close action.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using System;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class EquipmentRankUpResultsPopup : AViewController<EquipmentRankUpResultsPopupVO>
    {
        [SerializeField]
        private TextMeshProUGUI NameText = default;

        private EquipmentIconComponent icon;
        private EquipmentAbilityRankUpResultsDetailsWidget statsResultsWidget;
        private UIButton confirmButton;

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        public override void Initialize()
        {
            var titleTid = Properties.Success ? "equipment_rankup_popup_title" : "equipment_rankup_failed_popup_title";
            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text(titleTid), Close);
            icon = GetWidgetInstance<EquipmentIconComponent>();
            // The icon uses InitialItemState, so it shows the stars and level the item had before
            // this rank-up.
            icon.Init(Properties.InitialItemState.Stars, Properties.InitialItemState.GetItemLevel,
                Properties.InitialItemState.GetSlotType, Properties.InitialItemState.CollectorsId);
            NameText.text = EquipmentItemVO.GetName(Properties.InitialItemState.CollectorsId);
            statsResultsWidget = GetWidgetInstance<EquipmentAbilityRankUpResultsDetailsWidget>();
            statsResultsWidget.Init(EquipmentInventoryModel, Properties.InitialItemState, Properties.Results);

            confirmButton = GetButtonByContainerName("ConfirmButton");
            confirmButton.text = Localize.Text("equipment_rankup_popup_confirmButton");
            confirmButton.onClick.AddListener(Close);

            // A zero or negative amount leaves the reward widget's parent in whatever active state
            // the prefab gives it.
            if (Properties.Results.TyrannyEarned > 0)
            {
                TyranyRewardWidget widget = GetWidgetInstance<TyranyRewardWidget>();
                widget.transform.parent.gameObject.SetActive(true);
                widget.Initialize(Properties.Results.TyrannyEarned);
            }
        }

        public override void Close()
        {
            // Close is itself the click handler, so it unhooks that listener before closing.
            confirmButton.onClick.RemoveListener(Close);
            base.Close();
            // The close action runs after base.Close. The confirmation popups invoke their close
            // callback before closing instead.
            Properties.OnCloseAction?.Invoke();
        }

        public override void OnBackClick()
        {
            Close();
        }
    }

    /// <summary>
    /// Success only selects the header text. Results drives both the details widget and the tyranny
    /// reward.
    /// </summary>
    public class EquipmentRankUpResultsPopupVO : IViewPropertiesVO
    {
        public bool Success { get; private set; }
        public IViewController PreviousView { get; private set; }
        public EquipmentItemVO InitialItemState { get; private set; }
        public RankUpEquipItemVO Results { get; private set; }
        public Action OnCloseAction { get; private set; }

        public EquipmentRankUpResultsPopupVO(bool success, EquipmentItemVO initialItemState, RankUpEquipItemVO results, Action onCloseAction)
        {
            Success = success;
            InitialItemState = initialItemState;
            Results = results;
            OnCloseAction = onCloseAction;
        }
    }
}
