/*
 * Shows an actor's equipment by giving each configured slot view either an empty placeholder or
 * the item's icon sprite. Init resets every view to its placeholder, then fills the views whose
 * matching slot holds an item. It looks up icons through IconFactory by the item's CollectorsId.
 * The slot index pairs each equipment slot with the view in the same position of the serialized
 * list.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.UserInterface.Widgets;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    public class CharacterEquipmentWidget : Widget
    {
        [SerializeField]
        private List<EquipmentIconsToShow> equipmentIconViews = new List<EquipmentIconsToShow>();

        public void Init(ActorDataModel ActorDataModel)
        {
            var iconFactory = Things.Get<IconFactory>();

            // Every view is reset first, so icons left from a previously shown actor disappear
            // before the new slots are applied.
            for (var i = 0; i < equipmentIconViews.Count; i++)
            {
                var equipmentShowingObjects = equipmentIconViews[i];
                equipmentShowingObjects.Empty.gameObject.SetActive(true);
                equipmentShowingObjects.Equipment.gameObject.SetActive(false);
            }

            var equipmentSlots = ActorDataModel.EquipmentSlots;

            for (var i = 0; i < equipmentSlots.Count; i++)
            {
                // Slots past the number of views are ignored, and views past the number of slots
                // keep their placeholder; for example, 4 slots and 3 views draw only slots 0 to 2.
                if (i < equipmentIconViews.Count && !ActorDataModel.IsSlotEmpty(i))
                {
                    var equipmentShowingObjects = equipmentIconViews[i];
                    var equipment = equipmentSlots[i].EquipmentItem;
                    var image = iconFactory.GetEquipmentIconSprite(equipment.CollectorsId);
                    equipmentShowingObjects.Empty.gameObject.SetActive(false);
                    equipmentShowingObjects.Equipment.gameObject.SetActive(true);
                    equipmentShowingObjects.Equipment.sprite = image;
                }
            }
        }
    }
}
