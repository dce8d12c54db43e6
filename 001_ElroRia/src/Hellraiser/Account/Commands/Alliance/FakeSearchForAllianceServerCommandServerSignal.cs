/*
 * An empty signal class that adds nothing to ServerClientSignal.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
	class FakeSearchForAllianceServerCommandServerSignal : ServerClientSignal
	{
	}
}
