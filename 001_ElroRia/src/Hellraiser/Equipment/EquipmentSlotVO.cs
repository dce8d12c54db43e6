/*
 * Pairs a network EquipmentSlot with the item VO placed in it. Setting EquipmentItem also writes
 * the item's id into the slot, or 0 when it is cleared, which keeps the two in step.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Equipment;

namespace ElroRia.Hellraiser.Equipment
{
  public class EquipmentSlotVO
  {
    private EquipmentSlot _slot;
    private EquipmentItemVO _itemVO;

    public EquipmentSlotVO( EquipmentSlot slot, EquipmentItemVO item )
    {
      _slot = slot;
      _itemVO = item;
    }

    public EquipmentSlotVO Clone()
    {
      // Deep-copies the item VO but passes the same EquipmentSlot, so the clone and the original
      // share the slot's equipmentItemId, and setting an item on either changes it for both.
      EquipmentItemVO clonedItemVO = null;
      if( _itemVO != null )
      {
        clonedItemVO = _itemVO.Clone();
      }
      EquipmentSlotVO clonedSlot = new EquipmentSlotVO( _slot, clonedItemVO );
      return clonedSlot;
    }

    public int EquipmentItemID
    {
      get
      {
        return _slot.equipmentItemId;
      }
    }

    public EquipmentSlotType EquipmentSlotType
    {
      get
      {
        return _slot.equipmentSlotType;
      }
    }

    public EquipmentItemVO EquipmentItem
    {
      get
      {
        return _itemVO;
      }
      set
      {
        _itemVO = value;
        if( _itemVO != null )
        {
          _slot.equipmentItemId = _itemVO.GetItem.id;
        } else {
          _slot.equipmentItemId = 0;
        }
      }
    }
  }
}
