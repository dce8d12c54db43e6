/*
 * Declares only the empty server-client signal for the initial-data request, which adds no members
 * to ServerClientSignal.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands
{
	public class GetInitialDataServerSignal : ServerClientSignal{}
}
