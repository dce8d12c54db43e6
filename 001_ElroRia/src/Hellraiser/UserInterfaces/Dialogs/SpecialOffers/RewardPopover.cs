/*
 * Shows a popover with an optional title, an optional description and an optional equipment
 * preview. ShowInfos activates it and fills or hides each part, and OnClickClose deactivates it
 * again. Each part is hidden when its argument is null or empty, so one call fully sets what is
 * visible.
 */
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers
{
    public class RewardPopover : Widget
    {
        [SerializeField]
        private TextMeshProUGUI txtTitle;
        [SerializeField]
        private TextMeshProUGUI txtDescription;

        public RewardPopover() { }

        public void ShowInfos(string pTitle = null, string pDescription = null, EquipmentItemBalancingModel balancingEquipment = null)
        {
            gameObject.SetActive(true);

            if (string.IsNullOrEmpty(pTitle))
            {
                txtTitle.gameObject.SetActive(false);
            }
            else
            {
                txtTitle.gameObject.SetActive(true);
                txtTitle.text = pTitle;
            }

            if (string.IsNullOrEmpty(pDescription))
            {
                txtDescription.gameObject.SetActive(false);
            }
            else
            {
                txtDescription.gameObject.SetActive(true);
                txtDescription.text = pDescription;
            }

            // The equipment entry's parent object is toggled rather than the entry itself, so the
            // whole container hides when no equipment is given.
            if (balancingEquipment == null)
            {
                GetWidgetInstance<UserInterfaces.Dialogs.CharacterEquipment.CharacterEquipmentEntry>().transform.parent.gameObject.SetActive(false);
            }
            else
            {
                var equipmentEntry = GetWidgetInstance<UserInterfaces.Dialogs.CharacterEquipment.CharacterEquipmentEntry>();
                equipmentEntry.transform.parent.gameObject.SetActive(true);

                // A display-only item is built from the balancing model: its definitionId is the
                // balancing id, id is -1 and level is 1, so the entry shows the item at level 1.
                var equipmentItem = new Net.Generated.EquipmentItem
                {
                    definitionId = balancingEquipment.id,
                    id = -1,
                    level = 1
                };

                var vo = new Equipment.EquipmentItemVO(equipmentItem, balancingEquipment);

                equipmentEntry.Init(null, vo, 0);
            }
        }

        public void OnClickClose()
        {
            gameObject.SetActive(false);
        }
    }
}
