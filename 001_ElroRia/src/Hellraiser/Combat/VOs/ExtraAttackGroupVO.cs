/*
 * Serializable pairing of an attacker's slot with the action type of an extra attack; ToString
 * shows both.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Serializable]
    public class ExtraAttackGroupVO
    {
        public SlotTypeId Attacker;
        public EActionType actionType;

        public override string ToString()
        {
            return "Attacker = " + Attacker + " :: Action type = " + actionType;
        }
    }
}
