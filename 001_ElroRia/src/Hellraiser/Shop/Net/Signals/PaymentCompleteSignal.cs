/*
 * Declares an empty server-client signal type that adds no fields or behaviour.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Shop.Net.Signals
{
    public class PaymentCompleteSignal : ServerClientSignal { }
}
