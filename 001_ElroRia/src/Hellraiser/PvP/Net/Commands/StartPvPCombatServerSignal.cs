/*
 * Empty ServerClientSignal subtype; it adds nothing beyond its own type.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	public class StartPvPCombatServerSignal : ServerClientSignal
	{
	}
}
