/*
 * Requests the shop catalogue and hands the server's reply to listeners. CreateRequest sends an
 * empty request under the ShopItems command. On success Execute dispatches the item and category
 * lists as arrays; on failure it dispatches the error code as an int and then logs it.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Callbacks;
using Generated = ElroRia.Hellraiser.Net.Generated.Shop.ShopItems;
using ElroRia.SimpleLogger;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Shop.Net.Commands
{
	/// <summary>
	/// Empty signal type with no payload of its own.
	/// </summary>
	public class GetShopItemsServerSignal : ServerClientSignal { }

	internal class GetShopItemsServerCommand : ProtoNetCommand<Generated.Response>
	{
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
                // ToArray gives listeners arrays copied from the message's lists.
                GeneralCallbacks.ShopItemsReceivedSuccessCallback.Dispatch(Msg.items.ToArray(),Msg.categories.ToArray());
			}
			else
			{
				GeneralCallbacks.ShopItemsReceivedFailCallback.Dispatch((int)Msg.error);
				LoggerUtil.LogError(LoggerTags.GAME_WEB_SERVER, "Error occurs on receive charcter gatcha items: " + Msg.error);
			}
		}

        public static ISendProtoNetMessageVO CreateRequest()
        {
            Generated.Request generated = new Generated.Request();
            
            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.ShopItems, generated);
        }
	}
}
