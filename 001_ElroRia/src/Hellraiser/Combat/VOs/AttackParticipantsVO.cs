/*
 * Marked obsolete; groups an attacking actor, the defenders it damaged and the action type.
 * ToString returns only the type name, without any field values.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Obsolete]
    public class AttackParticipantsVO
    {
        public ActorController Attacker;
        public List<ActorController> DamagedDefenders;
        public EActionType type;

        public override string ToString()
        {
            return string.Format("AttackParticipantsVO");
        }
    }
}
