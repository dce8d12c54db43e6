/*
 * Serializable record of one retaliation: attacker slot, defender slot and action type, with
 * ToString listing all three.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Serializable]
    public class RetaliationGroupVO
    {
        public SlotTypeId Attacker;
        public SlotTypeId Defender;
        public EActionType actionType;

        public override string ToString()
        {
            return "Attacker = " + Attacker + " :: Defender = " + Defender + " :: Action type = " + actionType;
        }
    }
}
