/*
 * Turns cheat text into a server request and handles the reply. CreateRequest wraps the text, or a
 * Cheats value by its name, into a Cheat message. When the reply arrives, Execute fires the
 * success callback or reports the error together with the server's output.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Cheat.Commands
{
	/// <summary>
	/// Adds nothing to ServerClientSignal; only its type tells this reply apart from the others.
	/// </summary>
	public class CheatServerSignal : ServerClientSignal { }

	/// <summary>
	/// Handles the cheat reply: OK fires CheatSuccessCallback, any other code fires
	/// CheatFailCallback with the error and the server's output.
	/// </summary>
	internal class CheatServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				UnityEngine.Debug.Log("Cheat done: " + Msg.output);
				GeneralCallbacks.CheatSuccessCallback.Dispatch();
			}
			else
			{
				LoggerUtil.LogError(LoggerTags.CoreLog, "Cheat failed: " + Msg.error + " " + Msg.output);
				// Listeners get one string: the error code, a space, then the server's output.
				GeneralCallbacks.CheatFailCallback.Dispatch(Msg.error + " " + Msg.output);
			}
		}

		public static ISendProtoNetMessageVO CreateRequest(string pCheat)
		{
			Request msg = new Request { cheat = pCheat };
			return new SendProtoNetMessageVO(Net.Generated.Commands.Cheat, msg);
		}

		/// <summary>
		/// The enum member's name becomes the cheat text, so this sends the same request as passing
		/// that name as a string.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest(Net.Generated.Cheat.Cheats pCheat)
		{
			return CreateRequest(pCheat.ToString());
		}
	}
}
