/*
 * A value key for one skill of one slot. Two instances are equal when slot and assignment match,
 * which lets a freshly built click compare equal to the stored selection.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Combat.Controllers
{
    [Serializable]
    public class TriggerSkillVO
    {
        public int               SlotID;
        public ESkillAssignment  SkillAssignment;

        public TriggerSkillVO()
        {
            // By default the key is slot 0 with NormalAttack.
            SlotID = 0;
            SkillAssignment = ESkillAssignment.NormalAttack;
        }

        public TriggerSkillVO(int pSlotID, ESkillAssignment pSkillAssignment)
        {
            SlotID = pSlotID;
            SkillAssignment = pSkillAssignment;
        }

        public override bool Equals(object obj){
            return this == (TriggerSkillVO)obj;
        }

        public override int GetHashCode()
        {
            // The hash mixes both fields, so equal keys always hash alike. For example, slot 3
            // with an assignment whose underlying value is 1 gives 31.
            return SlotID.GetHashCode() * 10 + SkillAssignment.GetHashCode();            
        }

        public static bool operator ==(TriggerSkillVO p1, TriggerSkillVO p2)
        {
            // ReferenceEquals checks for null without calling this operator again.
            bool p1IsNull = object.ReferenceEquals(p1, null);
            bool p2IsNull = object.ReferenceEquals(p2, null);

            if (!p1IsNull && !p2IsNull)
            {
                return p1.SlotID == p2.SlotID && p1.SkillAssignment == p2.SkillAssignment;
            }
            else
            {
                return p1IsNull && p2IsNull; // true if both null, false if only one is null
            }
        }

        public static bool operator !=(TriggerSkillVO p1, TriggerSkillVO p2)
        {
            return  !(p1 == p2);
        }
    }
}
