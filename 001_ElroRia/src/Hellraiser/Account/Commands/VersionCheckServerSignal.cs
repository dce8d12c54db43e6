/*
 * Declares an empty ServerClientSignal subtype for the version check, with no members of its own.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands
{
    public class VersionCheckServerSignal : ServerClientSignal { }
}
