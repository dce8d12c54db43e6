/*
 * Requests the account's stored properties from the server and hands the reply's property list to
 * the account callbacks.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.GetProperties;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace SourcesCore.Preferences.Source.Commands
{
    public class GetPropertiesServerSignal : ServerClientSignal {}

	class GetPropertiesServerCommand : ProtoNetCommand<Response>
	{
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

		public override void Execute()
		{
            // Passes the reply's list on as it is, with no error-code check here.
            AccountCallbacks.OnGetPropertiesCallback.Dispatch(Msg.properties);
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            Request request = new Request();
            // The request is sent with none of its fields set.
            return new SendProtoNetMessageVO(ElroRia.Hellraiser.Net.Generated.Commands.GetProperties, request, null);
        }
    }
}
