/*
 * Declares a server-client signal type that adds no members of its own.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Home.Net.Signals
{
    public class GetGuestHeroesSignal : ServerClientSignal
    {}
}
