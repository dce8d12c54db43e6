/*
 * Represents one numbered slot in a rank-up selection; it is populated with an item, locked or
 * empty, and reports clicks to the callback given to Init. Init must run first, because it fetches
 * the icon component that SetNewItem, SetLockItem and SetEmpty use. Each state setter keeps
 * EquipmentItem and isLocked in step with the queries. A populated slot has an item, a locked slot
 * has none and isLocked true, and an empty slot has neither.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class RankUpSlotWidget : Widget
    {
        [SerializeField] private Button slotButton;
        [SerializeField] private TextMeshProUGUI slotNumberTextField;
        [SerializeField] private Image lockImage;
        [SerializeField] private Image frameSelectionImage;

        private EquipmentIconComponent iconComponent;
        private Action<RankUpSlotWidget> onSlotClick;
        private bool isLocked;

        public bool IsLocked
        {
            get { return isLocked; }
        }

        public bool IsSlotPopulated
        {
            get { return EquipmentItem != null; }
        }

        public EquipmentItemVO EquipmentItem { get; private set; }

        /// <summary>
        /// True only when there is no item and the slot is not locked, so a locked slot is neither
        /// populated nor empty.
        /// </summary>
        public bool IsSlotEmpty
        {
            get { return EquipmentItem == null && isLocked == false; }
        }

        public void Init(int pSlotNumber, Action<RankUpSlotWidget> pOnSlotClick)
        {
            // The number is shown without decimals, so 3 displays as "3".
            slotNumberTextField.text = Localize.Number(pSlotNumber, 0);
            onSlotClick = pOnSlotClick;
            Highlight(false, Color.white);
            ActivateLockIcon(false);

            iconComponent = this.GetWidgetInstance<EquipmentIconComponent>();

            slotButton.onClick.AddListener(OnSlotClicked);
        }

        private void OnDestroy()
        {
            slotButton.onClick.RemoveListener(OnSlotClicked);
            onSlotClick = null;
        }

        private void OnSlotClicked()
        {
            // The callback may be null when none was given; the click is then ignored.
            if (onSlotClick != null)
            {
                onSlotClick(this);
            }
        }

        /// <summary>
        /// Marks the slot unlocked and shows the icon; the slot number and lock icon are left as
        /// they were. pEquipmentItemVO must be non-null, since SetIcon reads its fields.
        /// </summary>
        public void SetNewItem(EquipmentItemVO pEquipmentItemVO)
        {
            EquipmentItem = pEquipmentItemVO;
            isLocked = false;
            SetIcon(pEquipmentItemVO);
        }

        private void SetIcon(EquipmentItemVO pItemVO)
        {
            iconComponent.Init(pItemVO.Stars, pItemVO.GetItemLevel, pItemVO.GetSlotType, pItemVO.CollectorsId);
            iconComponent.gameObject.SetActive(true);
        }

        public void SetLockItem()
        {
            EquipmentItem = null;
            iconComponent.gameObject.SetActive(false);
            ActivateSlotNumber(false);
            isLocked = true;
            ActivateLockIcon(true);
        }

        public void SetEmpty()
        {
            EquipmentItem = null;
            iconComponent.gameObject.SetActive(false);
            ActivateLockIcon(false);
            isLocked = false;
            ActivateSlotNumber(true);
        }

        public void Highlight(bool pEnable, Color pColor)
        {
            // The color is applied even when disabling, so a later InvertHighlight shows the frame
            // in the last color given.
            frameSelectionImage.color = pColor;
            frameSelectionImage.gameObject.SetActive(pEnable);
        }


        public void InvertHighlight()
        {
            // The check reads activeInHierarchy, so while a parent object is inactive this always
            // switches the frame on.
            frameSelectionImage.gameObject.SetActive(frameSelectionImage.gameObject.activeInHierarchy != true);
        }

        private void ActivateLockIcon(bool pEnable)
        {
            lockImage.gameObject.SetActive(pEnable);
        }

        private void ActivateSlotNumber(bool pEnable)
        {
            slotNumberTextField.gameObject.SetActive(pEnable);
        }
    }
}
