/*
 * Keeps the player's equipment as two lists, every owned item and the subset not equipped on any
 * actor, plus a map from item id to the actor wearing it. Init wraps the server items with their
 * balancing data and starts with every item available. Equip and Unequip move items between the
 * available and equipped states and fire the add and remove callbacks. LevelUp writes the new
 * level and notifies the wearing actor through that map. Items are matched by their server id, and
 * Init must run before any other method because the lists are null until then.
 */
using System.Collections.Generic;

using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Account.Models
{
    public class EquipmentInventoryModel
    {
        public const int MAX_EQUIPMENT_ITEM_LEVEL = 30;

        /// <summary>
        /// Every owned item, equipped or not; GetItem and LevelUp search only this list.
        /// </summary>
        private List<EquipmentItemVO> _ownedItems;
        /// <summary>
        /// Owned items not currently equipped; it holds the same item objects as _ownedItems, so a
        /// level change made through one list shows in the other.
        /// </summary>
        private List<EquipmentItemVO> _available;

        /// <summary>
        /// Result buffer reused by GetDistincSlotTypes; it is created in Init.
        /// </summary>
        private List<EquipmentSlotType> distincSlotsType;
        /// <summary>
        /// Maps an item id to the actor that has the item equipped. Equipping fills it, unequipping
        /// or removal clears it, and LevelUp reads it to tell that actor.
        /// </summary>
        private Dictionary<int, ActorDataModel> RelicUpdateCallbacks = new Dictionary<int, ActorDataModel>();
        public int Cap { get; private set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }
        [Inject]
        public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        public void Init(List<EquipmentItem> pOwnedServerItems, int cap)
        {
            _ownedItems = ParseEquipmentItems(pOwnedServerItems);
            // Copies the list, not the items, so both lists start with the same objects and every
            // owned item counts as available.
            _available = new List<EquipmentItemVO>(_ownedItems);
            Cap = cap;

            distincSlotsType = new List<EquipmentSlotType>();
        }

        /// <summary>
        /// Adds to both lists without a duplicate check and reports the item as available through
        /// OnAddEquipItemCallback.
        /// </summary>
        public void AddNewItem(EquipmentItemVO item)
        {
            _ownedItems.Add(item);
            _available.Add(item);
            CharacterManagementCallbacks.OnAddEquipItemCallback.Dispatch(item);
        }

        /// <summary>
        /// Drops every item in the actor's slots from the inventory; the actor's slots are not
        /// changed here and no remove callback fires.
        /// </summary>
        public void RemoveAll(ActorDataModel actor)
        {
            for (int i = 0; i < actor.EquipmentSlots.Count; i++)
            {
                EquipmentItemVO i_item = actor.EquipmentSlots[i].EquipmentItem;
                if (i_item != null)
                {
                    RemoveItem(i_item.GetItem.id);
                }
            }
        }

        /// <summary>
        /// Removes the first entry with this server id from each list and drops its wearer mapping;
        /// an unknown id leaves everything as it was.
        /// </summary>
        public void RemoveItem(int pItemId)
        {
            for (var i = 0; i < _ownedItems.Count; i++)
            {
                if (_ownedItems[i].GetItem.id == pItemId)
                {
                    _ownedItems.RemoveAt(i);
                    break;
                }
            }

            for (var i = 0; i < _available.Count; i++)
            {
                if (_available[i].GetItem.id == pItemId)
                {
                    _available.RemoveAt(i);
                    break;
                }
            }

            if(RelicUpdateCallbacks.ContainsKey(pItemId))
            {
                RelicUpdateCallbacks.Remove(pItemId);
            }
        }

        public EquipmentItemVO GetItem(int itemID)
        {
            for(int i = 0; i < _ownedItems.Count; ++i)
            {
                if(_ownedItems[i].GetItem.id == itemID)
                {
                    return _ownedItems[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the owned item, hands it to the actor for the given slot, then marks it equipped;
        /// _equipItem ignores a null item, so an unknown id changes no inventory state.
        /// </summary>
        public EquipmentItemVO Equip(int pItemId, int pSlot, ActorDataModel pActor)
        {
            var item = GetItem(pItemId);
            pActor.EquipRelic(item, pSlot);
            _equipItem(item, pActor);

            return item;
        }

        public bool HasAnyItemEquipped(ActorDataModel pActor)
        {
            for (int i = 0; i < pActor.EquipmentSlots.Count; i++)
            {
                if (pActor.EquipmentSlots[i].EquipmentItem != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same flow as the slot-number overload, but the slot and item id come from a
        /// server slot record; ParseAndAdd in the hero inventory calls this for each server slot.
        /// </summary>
        public EquipmentItemVO Equip(EquipmentSlot pServerSlot, ActorDataModel pActor)
        {
            var item = GetItem(pServerSlot.equipmentItemId);
            pActor.EquipRelic(item, pServerSlot);
            _equipItem(item, pActor);

            return item;
        }

        /// <summary>
        /// Takes the item out of the available list, which fires the remove callback, then records
        /// or overwrites its wearer, so equipping it to another actor moves the mapping.
        /// </summary>
        private void _equipItem(EquipmentItemVO pItemVO, ActorDataModel pActor)
        {
            if(pItemVO == null)
                return;

            RemoveFromAvailable(pItemVO);

            if(RelicUpdateCallbacks.ContainsKey(pItemVO.GetItem.id))
            {
                RelicUpdateCallbacks[pItemVO.GetItem.id] = pActor;
            }
            else
            {
                RelicUpdateCallbacks.Add(pItemVO.GetItem.id, pActor);
            }
        }

        /// <summary>
        /// Puts the item back into the available list before the actor releases it, firing the add
        /// callback, and forgets its wearer; there is no membership check, so each call appends the
        /// item once more.
        /// </summary>
        public void Unequip(EquipmentItemVO pItemVO, ActorDataModel pActor)
        {
            AddToAvailable(pItemVO);
            pActor.UnequipRelic(pItemVO);
            
            if(RelicUpdateCallbacks.ContainsKey(pItemVO.GetItem.id))
            {
                RelicUpdateCallbacks.Remove(pItemVO.GetItem.id);
            }
        }

        public void UnequipAll(ActorDataModel actor)
        {
            for (int i = 0; i < actor.EquipmentSlots.Count; i++)
            {
                if (actor.EquipmentSlots[i].EquipmentItem != null)
                {
                    Unequip(actor.EquipmentSlots[i].EquipmentItem, actor);
                }
            }
        }

        /// <summary>
        /// Writes the new level and returns the change, for example an item at level 4 set to 7
        /// returns 3. If the item is equipped, its actor gets OnRelicLeveledUp after the level is
        /// written. An unknown id returns 0 and changes nothing.
        /// </summary>
        public int LevelUp(int newLevel, int itemId)
        {
            int levels = 0;
            for(int i = 0; i < _ownedItems.Count; ++i)
            {
                EquipmentItem _item = _ownedItems[i].GetItem;
                if(_item.id == itemId)
                {
                    levels = newLevel - _item.level;
                    _item.level = newLevel;

                    ActorDataModel actor;
                    if(RelicUpdateCallbacks.TryGetValue(_item.id, out actor))
                    {
                        actor.OnRelicLeveledUp();
                    }
                    break;
                }
            }

            return levels;
        }

        private void AddToAvailable(EquipmentItemVO equipmentItem)
        {
            _available.Add(equipmentItem);
            CharacterManagementCallbacks.OnAddEquipItemCallback.Dispatch(equipmentItem);
        }

        private void RemoveFromAvailable(EquipmentItemVO item)
        {
            if(item != null)
            {
                RemoveFromAvailable(item.GetItem.id);
            }
        }

        private void RemoveFromAvailable(int itemId)
        {
            // Searches from the end and removes only the first match found from there, firing the
            // remove callback for it.
            for(int i = _available.Count - 1; i >= 0; --i)
            {
                if(_available[i].GetItem.id == itemId)
                {
                    EquipmentItemVO item = _available[i];
                    _available.RemoveAt(i);

                    CharacterManagementCallbacks.OnRemoveEquipItemCallback.Dispatch(item);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later changes and any edits they make go straight
        /// into the inventory.
        /// </summary>
        public List<EquipmentItemVO> AvailableItems
        {
            get
            {
                return _available;
            }
        }

        /// <summary>
        /// List.Contains compares with the type's Equals, which is reference equality unless
        /// EquipmentItemVO overrides it.
        /// </summary>
        public bool IsItemAvailable(EquipmentItemVO item)
        {
            return _available.Contains(item);
        }

        /// <summary>
        /// Fills the shared buffer with each slot type of the available items once, in first-seen
        /// order. The same list object is returned and refilled on the next call, so copy it to
        /// keep a snapshot.
        /// </summary>
        public List<EquipmentSlotType> GetDistincSlotTypes()
        {
            distincSlotsType.Clear();

            for(int i = 0; i < _available.Count; ++i)
            {
                if(!distincSlotsType.Contains(_available[i].GetSlotType))
                {
                    distincSlotsType.Add(_available[i].GetSlotType);
                }
            }

            return distincSlotsType;
        }

        /// <summary>
        /// Builds a new list on each call, in available-list order; an empty list means no
        /// available item fits the slot type.
        /// </summary>
        public List<EquipmentItemVO> GetAvailableItems(EquipmentSlotType type)
        {
            List<EquipmentItemVO> items = new List<EquipmentItemVO>();

            for(int i = 0; i < _available.Count; ++i)
            {
                if(_available[i].GetSlotType == type)
                {
                    items.Add(_available[i]);
                }
            }

            return items;
        }

        /// <summary>
        /// Pairs each server item with the balancing entry for its definition id, so
        /// EquipmentBalancingModel must be injected before Init.
        /// </summary>
        private List<EquipmentItemVO> ParseEquipmentItems(List<EquipmentItem> pOwnedItems)
        {
            var items = new List<EquipmentItemVO>();

            for (var i = 0; i < pOwnedItems.Count; i++)
            {
                var item = pOwnedItems[i];
                var itemBalancingData = EquipmentBalancingModel.GetBalancingEquipmentByDefinitionId(item.definitionId);

                items.Add(new EquipmentItemVO(item, itemBalancingData));
            }

            return items;
        }
    }
}
