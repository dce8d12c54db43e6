/*
 * A clickable icon entry for one slot type. Init stores the slot type, shows the given sprite and
 * wires the button, and each click hands that stored slot type to the caller's callback.
 */
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class EquipmentCategoryEntry : MonoBehaviour
    {
        [SerializeField]
        private Image iconImage;
        [SerializeField]
        private Button button;

        private Action<SlotType> callbackAction;

        private SlotType type;

        public void Init(SlotType pType, Sprite pIconSprite, Action<SlotType> pCallback)
        {
            type = pType;
            iconImage.sprite = pIconSprite;
            // Listeners are cleared first so that calling Init again on a reused entry leaves one
            // OnClick handler and a click fires the callback once.
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(OnClick);
            callbackAction = pCallback;
        }

        private void OnDestroy()
        {
            button.onClick.RemoveListener(OnClick);
        }

        private void OnClick()
        {
            callbackAction?.Invoke(type);
        }
    }
}
