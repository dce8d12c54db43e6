/*
 * Equipment slot view that keeps its slot type and switches between showing an equipped item and
 * an empty, deactivated, unhighlighted state.
 */
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    public class CharacterEquipmentEntry : BaseEquipmentEntryView
    {
        public EquipmentSlotType SlotType { get; private set; }

        public void SetSlotType(EquipmentSlotType equipSlotType)
        {
            SlotType = equipSlotType;
        }

        public void EquipItem(EquipmentItemVO item)
        {
            Activate(true);
            Highlight(false);
            ShowData(item);
        }

        public void UnequipItem()
        {
            Activate(false);
            // Clearing the item lets later reads of EquipmentItem see the slot as empty.
            EquipmentItem = null;
            Highlight(false);
        }
    }
}
