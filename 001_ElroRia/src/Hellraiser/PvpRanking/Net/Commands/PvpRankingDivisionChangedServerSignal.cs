/*
 * Empty ServerClientSignal subtype; it adds nothing beyond its own type.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.PvpRanking.Net.Commands
{
	public class PvpRankingDivisionChangedServerSignal : ServerClientSignal
	{
	}
}
