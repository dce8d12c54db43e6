/*
 * Declares an empty server-client signal type with no members of its own.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Shop.Net.Commands
{
    public class GetFacebookRequestIdSignal : ServerClientSignal
    {
    }
}
