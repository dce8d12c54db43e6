/*
 * Identifies a combat slot by slot number plus actor type and gives it value equality, with
 * Behavior Designer wrappers for single ids and lists. Two ids are equal when both fields match.
 * Separate objects naming the same slot therefore compare equal under ==, Equals and in hash-based
 * collections.
 */
using System;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Serializable]
    public class SharedSlotTypeIdList : SharedVariable<System.Collections.Generic.List<SharedSlotTypeId>>
    {
        public static implicit operator SharedSlotTypeIdList(System.Collections.Generic.List<SharedSlotTypeId> value)
        {
            return new SharedSlotTypeIdList { mValue = value };
        }
    }

    [Serializable]
    public class SharedSlotTypeId : SharedVariable<SlotTypeId>
    {
        public static implicit operator SharedSlotTypeId(SlotTypeId value)
        {
            return new SharedSlotTypeId { mValue = value };
        }
    }

    [Serializable]
    public class SlotTypeId
    {
        #region Properties
        public EActorType Type;
        public int SlotID;
        #endregion


        #region Constructors
        /// <summary>
        /// Defaults to slot 0 of the Hero type.
        /// </summary>
        public SlotTypeId()
        {
            SlotID = 0;
            Type = EActorType.Hero;
        }

        public SlotTypeId(int pId, EActorType pType)
        {
            SlotID = pId;
            Type = pType;
        }
        #endregion

        #region API
        public override string ToString()
        {
            return "[SlotTypeId] Type = " + Type + " :: SlotId = " + SlotID;
        }

        public override bool Equals(object obj)
        {
            return this == (SlotTypeId)obj;
        }

        /// <summary>
        /// Combines both fields so that equal ids hash alike; SlotID 3 contributes 30 before the
        /// type's hash is added.
        /// </summary>
        public override int GetHashCode()
        {
            return SlotID.GetHashCode()*10 + Type.GetHashCode();
        }

        /// <summary>
        /// Tests references for null first, so the check does not recurse into this operator; two
        /// nulls are equal, and one null against an instance is not.
        /// </summary>
        public static bool operator ==(SlotTypeId p1, SlotTypeId p2)
        {
            bool isP1Null = ReferenceEquals(p1, null);
            bool isP2Null = ReferenceEquals(p2, null);

            if (!isP1Null && !isP2Null)
            {
                return p1.SlotID == p2.SlotID && p1.Type == p2.Type;
            }
            else
            {
                return isP1Null && isP2Null;
            }
        }

        public static bool operator !=(SlotTypeId p1, SlotTypeId p2)
        {
            return !(p1 == p2);
        }
        #endregion API
    }
}
