/*
 * Finishes a purchase once the server reports the payment. On success the injected
 * ParseRewardHelper turns the obtained products into a reward view, which is dispatched as the buy
 * success callback. The purchase is then tracked for the current account and player, together with
 * the number of products. On failure the error is only logged and no callback fires.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using ElroRia.SimpleLogger;
using System.Collections.Generic;
using Generated = ElroRia.Hellraiser.Net.Generated.Shop.Payment;
namespace ElroRia.Hellraiser.Shop.Net.Commands
{
	internal class PaymentCompleteCommand : ProtoNetCommand<Generated.Response>
	{
		[Inject]
		public ParseRewardHelper parseReward { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

		[Inject] 
		public AccountDataModel AccountDataModel { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				List<ObtainedProduct> obtainedProducts = Msg.obtainedProducts.obtainedProducts;

				RewardViewVO rewardsVo = parseReward.Parse(obtainedProducts);
                
				GeneralCallbacks.BuyShopItemSuccessCallback.Dispatch(rewardsVo);

				// The count passed is the number of entries in the obtained product list, so a
				// reply with three products reports 3.
				Things.Get<TrackingManager>().TrackPayUser(AccountDataModel.AccountDataVo.AccountHash, AccountDataModel.PlayerId, obtainedProducts.Count);
			}
            else
            {
                LoggerUtil.LogError(LoggerTags.GAME_WEB_SERVER, "Error occurs on PaymentCompleteCommand: " + Msg.error);
            }
		}

		public static ISendProtoNetMessageVO CreateRequest(string itemID)
		{
			Generated.Request generated = new Generated.Request();
			
			// The request is sent with none of its fields set.
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.Payment, generated);
		}
	}
}
