/*
 * Displays one equipment slot in the vertical list. A filled slot shows the item and its prefix;
 * an empty slot shows a background and a localized placeholder. Green frame colours mark selection
 * and highlighting. Init stores the slot index and click callback and records the frame images'
 * starting colours, which SetNewItem, SetEmpty and Highlight(false) restore. The slot button and
 * the item icon both pass this widget to the same callback, so the owning view treats either click
 * the same way.
 */
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;
using System;

namespace Sources.ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    internal class EquipmentSlotVerticalWidget : BaseEquipmentItemWidget
    {
        [SerializeField]
        private GameObject parentPanel;

        [SerializeField]
        private GameObject frameSelection;

        [SerializeField]
        private Image frameSelectionImage;

        [SerializeField]
        protected TextMeshProUGUI prefixText;

        [SerializeField]
        private GameObject emptySlotBackground;

        [SerializeField]
        private TextMeshProUGUI emptySlotText;

        [SerializeField]
        private Image emptyFrameSelectionImage;

        [Header("Buttons")]
        [SerializeField]
        private Button slotButton;

        /// <summary>
        /// Set only in Init. The owning view sends it as the hero slot index in equip and swap
        /// requests.
        /// </summary>
        public int SlotIndex { get; private set; }
        private Action<EquipmentSlotVerticalWidget> onSlotClicked;
        /// <summary>
        /// Reports whether the selection frame object is active in the hierarchy. None of the
        /// colour methods here toggle that object.
        /// </summary>
        public bool IsHighlighted { get => frameSelection.activeInHierarchy; }

        /// <summary>
        /// Captured from the frame images in Init, so later resets return to the colours set up on
        /// the prefab.
        /// </summary>
        private Color defaultSelectionColor;
        private Color defaultemptySelectionColor;
        

        /// <summary>
        /// Call this before any Select or Highlight.
        /// </summary>
        public void Init(int pSlotIndex, Action<EquipmentSlotVerticalWidget> pOnSlotClicked, Action<BaseEquipmentItemWidget> pOnRankClicked, Action<BaseEquipmentItemWidget, global::ElroRia.Hellraiser.Account.VOs.Currency> pOnLevelUpClicked)
        {
            Init(pOnRankClicked, pOnLevelUpClicked);

            SlotIndex = pSlotIndex;
            prefixText.text = string.Empty;
            emptySlotText.text = Core.Localization.Localize.Text("equipmentDialog_slot_empty");

            defaultSelectionColor = frameSelectionImage.color;
            defaultemptySelectionColor = emptyFrameSelectionImage.color;
            
            this.onSlotClicked = pOnSlotClicked;
            // Removing before adding keeps a single button listener even if Init runs again on the
            // same widget.
            slotButton.onClick.RemoveListener(OnSlotClicked);
            slotButton.onClick.AddListener(OnSlotClicked);

            equipmentIconComponent.AddClickCallback(OnItemClicked);
        }

        /// <summary>
        /// Unhooks the slot button and drops the callback reference, so later button clicks do not
        /// reach the owning view.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            slotButton.onClick.RemoveListener(OnSlotClicked);

            this.onSlotClicked = null;
        }

        /// <summary>
        /// The base class stores the item first, and the prefix is then looked up for it. The empty
        /// background is hidden and both frame colours are reset, which also clears any green
        /// selection.
        /// </summary>
        public override void SetNewItem(global::ElroRia.Hellraiser.Equipment.EquipmentItemVO pItemVO)
        {
            base.SetNewItem(pItemVO);

            parentPanel.SetActive(true);
            prefixText.text = equipmentBalancingModel.GetItemPrefix(EquipmentItem);
            emptySlotBackground.SetActive(false);

            frameSelectionImage.color = defaultSelectionColor;
            emptyFrameSelectionImage.color = defaultemptySelectionColor;
        }
        
        /// <summary>
        /// Counterpart of SetNewItem for a slot with no item: the prefix is cleared and the empty
        /// background shown, with frame colours reset the same way.
        /// </summary>
        public override void SetEmpty()
        {
            base.SetEmpty();

            parentPanel.SetActive(true);
            prefixText.text = string.Empty;

            frameSelectionImage.color = defaultSelectionColor;
            emptyFrameSelectionImage.color = defaultemptySelectionColor;
            emptySlotBackground.SetActive(true);
        }

        /// <summary>
        /// Colours the icon's selection frame and both frame images green. Highlight(false),
        /// SetNewItem or SetEmpty undoes this.
        /// </summary>
        public void Select()
        {
            equipmentIconComponent.SetSelection(true);
            equipmentIconComponent.SetSelectionFrameColor(Color.green);
            emptyFrameSelectionImage.color = Color.green;
            frameSelectionImage.color = Color.green;
        }

        /// <summary>
        /// True paints the same green as Select. False restores the colours recorded in Init, and
        /// the icon frame takes the filled-slot colour.
        /// </summary>
        public override void Highlight(bool pHighlight)
        {
            equipmentIconComponent.SetSelection(true);

            if (pHighlight)
            {
                equipmentIconComponent.SetSelectionFrameColor(Color.green);
                emptyFrameSelectionImage.color = Color.green;
                frameSelectionImage.color = Color.green;
            }
            else
            {
                equipmentIconComponent.SetSelectionFrameColor(defaultSelectionColor);
                emptyFrameSelectionImage.color = defaultemptySelectionColor;
                frameSelectionImage.color = defaultSelectionColor;
            }
        }

        private void OnItemClicked(IListable listable)
        {
            if (onSlotClicked != null)
            {
                onSlotClicked(this);
            }
        }

        private void OnSlotClicked()
        {
            if (onSlotClicked != null)
            {
                onSlotClicked(this);
            }
        }
    }
}
