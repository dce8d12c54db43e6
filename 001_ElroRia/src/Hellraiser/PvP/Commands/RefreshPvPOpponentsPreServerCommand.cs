using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.PvP.Commands
{
	public class RefreshPvPOpponentsPreServerSignal : Signal
	{
	}

	/// <summary>
	/// Only sends the refresh request; the server charges the refresh cost.
	/// </summary>
	public class RefreshPvPOpponentsPreServerCommand : Command
	{
		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		public override void Execute()
		{
			SendServerMessageSignal.Dispatch(RefreshPvPOpponentsServerCommand.CreateRequest());
		}
	}
}
