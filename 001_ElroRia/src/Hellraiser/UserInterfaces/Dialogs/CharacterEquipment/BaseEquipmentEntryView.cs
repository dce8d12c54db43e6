using System;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    /// <summary>
    /// One equipment row: the item's icon and name, a highlight, and a click that reports the
    /// row to the callback given to Init.
    /// </summary>
    public class BaseEquipmentEntryView : Widget
    {
        [SerializeField]
        protected EquipmentIconComponent equipmentIcon;

        [SerializeField]
        protected TextMeshProUGUI nameText;

        [SerializeField]
        protected GameObject highlightFrame;

        private Action<BaseEquipmentEntryView> onClick;

        public EquipmentItemVO EquipmentItem { get; protected set; }

        public bool IsHighlighted { get; private set; }

        /// <summary>
        /// A null callback makes the row a display only.
        /// </summary>
        public void Init(Action<BaseEquipmentEntryView> pOnClick, EquipmentItemVO pItem, int pIndex = 0)
        {
            onClick = pOnClick;
            Activate(true);
            ShowData(pItem);
        }

        public void ShowData(EquipmentItemVO pItem)
        {
            EquipmentItem = pItem;
            UpdateData();
        }

        /// <summary>
        /// Redraws the row from EquipmentItem, e.g. after the item levelled up.
        /// </summary>
        public void UpdateData()
        {
            equipmentIcon.Init(EquipmentItem);
            nameText.text = EquipmentItemVO.GetName(EquipmentItem.CollectorsId);
        }

        /// <summary>
        /// An inactive row shows an empty icon and no name.
        /// </summary>
        public void Activate(bool pActive)
        {
            if (!pActive)
            {
                equipmentIcon.InitEmpty();
                nameText.text = string.Empty;
            }
        }

        public void Highlight(bool pHighlight)
        {
            IsHighlighted = pHighlight;
            highlightFrame.SetActive(pHighlight);
        }

        public void OnClick()
        {
            if (onClick != null)
            {
                onClick(this);
            }
        }
    }
}
