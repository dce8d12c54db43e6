/*
 * Declares a signal and its command, which sends GetLeaderboardServerCommand.CreateRequest's
 * request through the protobuf message signal.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Leaderboard.Commands
{
    public class LeaderboardRequestPreServerSignal : Signal
	{
	}

    public class LeaderboardRequestPreServerCommand : Command
	{
		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		override public void Execute()
		{
			SendProtoNetMessageSignal.Dispatch(GetLeaderboardServerCommand.CreateRequest());
		}
	}
}
