using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.PvpRanking.Commands
{
	/// <summary>
	/// Called just before requesting an PvPRanking update from the server so any costs for the request can be spend before
	/// </summary>
	public class PvpRankingGetAllianceRankingPreServerSignal : Signal
	{
	}
}
