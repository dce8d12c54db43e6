/*
 * Sends preference key/value pairs to the server and handles the reply. An error code opens the
 * error popup; otherwise the account callbacks are told the save succeeded.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.SetProperties;
using ElroRia.Hellraiser.Net.VOs;

using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace SourcesCore.Preferences.Source.Commands
{
	public class SavePropertiesServerSignal : ServerClientSignal {}

	class SavePropertiesServerCommand : ProtoNetCommand<Response>
	{
        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }


        public override void Execute()
        {
			if (Msg.error != ErrorCodes.OK)
			{
                ErrorPopupVO errorPopupVO = new ErrorPopupVO(Msg.error, null, null);
                UiManager.Show(UiElementNames.ERROR_POPUP, errorPopupVO);
				// Returning here means OnSetPropertiesSuccessCallback is not dispatched for a
				// failed save.
				return;
			}

			AccountCallbacks.OnSetPropertiesSuccessCallback.Dispatch();
		}

		public static ISendProtoNetMessageVO CreateRequest(List<KeyValuePair<string, string>> props)
		{
			Request request = new Request();

			// Properties are added straight into the request's own list, so the request needs no
			// further assignment.
			List<Property> rprops = request.properties;

			// Pairs are copied in list order. An empty list sends a request with no properties.
			for (int i = 0; i < props.Count; i++)
			{
				Property rprop = new Property();
				rprop.key = props[i].Key;
				rprop.value = props[i].Value;

				rprops.Add(rprop);
			}

			return new SendProtoNetMessageVO(ElroRia.Hellraiser.Net.Generated.Commands.SetProperties, request, null);
		}
	}
}
