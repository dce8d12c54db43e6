/*
 * Declares an empty signal type deriving from ServerClientSignal, adding no members.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Combat.Net
{
    class EndPvECombatServerSignal : ServerClientSignal
    {
        public EndPvECombatServerSignal()
        {

        }
    }
}
