using ElroRia.RockyCore.ProtobufNet.Commands;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Cheat.Commands
{
	/// <summary>
	/// Carries the cheat text as the server reads it, e.g. "AddCurrency 1 10000".
	/// </summary>
	public class CheatPreServerSignal : Signal<string> { }

	/// <summary>
	/// Sends the cheat text to the server; CheatServerCommand handles the reply.
	/// </summary>
	public class CheatPreServerCommand : Command
	{
		[Inject]
		public string CheatCode { get; set; }

		[Inject]
		public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		public override void Execute()
		{
			SendProtoNetMessageSignal.Dispatch(CheatServerCommand.CreateRequest(CheatCode));
		}
	}
}
