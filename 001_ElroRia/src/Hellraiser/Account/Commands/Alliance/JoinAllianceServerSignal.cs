/*
 * Declares JoinAllianceServerSignal, a ServerClientSignal subclass that adds no members, so only
 * its type distinguishes it.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Alliance;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class JoinAllianceServerSignal : global::ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal
    {
        
    }
    
}
