/*
 * Binds a parameterless signal to a command that builds the opponents request through
 * GetPvPOpponentsServerCommand.CreateRequest and dispatches it on SendProtoNetMessageSignal; the
 * command keeps no state.
 */
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.PvP.Commands
{
	public class GetPvPOpponentsPreServerSignal : Signal
	{
	}

	/// <summary>
	/// Only sends the request built by GetPvPOpponentsServerCommand.
	/// </summary>
	public class GetPvPOpponentsPreServerCommand : Command
	{
		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		public override void Execute()
		{
			SendServerMessageSignal.Dispatch(GetPvPOpponentsServerCommand.CreateRequest());
		}
	}
}
