/*
 * Signal type with no members of its own; all behavior comes from ServerClientSignal.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.TeamConfiguration.Commands
{
    public class UpdateFormationServerSignal : ServerClientSignal
    {
    }
}
