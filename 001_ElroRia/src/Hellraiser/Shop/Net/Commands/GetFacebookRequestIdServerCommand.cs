/*
 * Handles the server's reply to a Facebook request id call and builds the request that asks for
 * one. CreateRequest packs the product URL, locale and currency code into a message tagged with
 * the GetFacebookRequestId command. Execute reads the reply and dispatches either the success or
 * the failure callback on GeneralCallbacks.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.SimpleLogger;
using Generated = ElroRia.Hellraiser.Net.Generated.Shop.GetFacebookRequestId;

namespace ElroRia.Hellraiser.Shop.Net.Commands
{
	internal class GetFacebookRequestIdServerCommand : ProtoNetCommand<Generated.Response>
	{
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

		public override void Execute()
		{
            if (Msg.error == ErrorCodes.OK)
            {
                // The success callback pairs the reply's receipt id with the product URL, which is
                // read back from the request that was sent.
                Generated.Request request = (Generated.Request)Request;
                GeneralCallbacks.ShopGetFacebookRequestIdSucessCallback.Dispatch(Msg.reciptID, request.productURL);
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.GAME_WEB_SERVER, "Error occurs on GetFacebookRequestIdSignal: " + Msg.error);
                // The error enum is passed on as its integer value.
                GeneralCallbacks.ShopGetFacebookRequestIdFailCallback.Dispatch((int)Msg.error);
            }
		}

        public static ISendProtoNetMessageVO CreateRequest(string pURL, string pLocale, string pCurrencyCode)
        {
            Generated.Request generated = new Generated.Request();
            generated.productURL = pURL;
            generated.locale = pLocale;
            generated.currencyCode = pCurrencyCode;
            

            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetFacebookRequestId, generated);
        }
	}
}
