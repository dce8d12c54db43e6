/*
 * Handles the server's reply to a PvP opponent refresh and builds the refresh request. On an error
 * code it only logs and stops. On success it sends the request built by
 * GetPvPOpponentsServerCommand.CreateRequest, so every successful refresh is followed by an
 * opponents fetch.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.RefreshPvpOpponents;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	internal class RefreshPvPOpponentsServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.MESSAGE_PROCESSING, $"{ToString()}: error {Msg.error}({(int)Msg.error}) occured!");
				return;
			}

			SendServerMessageSignal.Dispatch(GetPvPOpponentsServerCommand.CreateRequest());
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			Request request = new Request();
			// The request carries no fields; the command id alone selects the refresh.
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.RefreshPvpOpponents, request);
		}
	}
}
