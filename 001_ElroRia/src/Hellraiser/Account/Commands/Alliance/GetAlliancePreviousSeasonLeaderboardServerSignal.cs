using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class GetAlliancePreviousSeasonLeaderboardServerSignal : ServerClientSignal
    {
    }
}
