/*
 * Signal type with no members of its own beyond ServerClientSignal.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	public class RefreshPvPOpponentsServerSignal : ServerClientSignal
	{
	}
}
