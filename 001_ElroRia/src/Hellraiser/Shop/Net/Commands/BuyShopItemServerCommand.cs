/*
 * Handles the server's reply to a shop purchase and builds the matching request. On ErrorCodes.OK,
 * Execute turns the obtained products into a reward view VO through ParseRewardHelper and
 * dispatches the success callback. Any other code is dispatched as its int value on the failure
 * callback. CreateRequest sends the item id together with the expected compensation amount.
 */
using System;
using System.Collections.Generic;
using Core.Payment;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ShopBuyItem = ElroRia.Hellraiser.Net.Generated.Shop.ShopBuyItem;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Object = UnityEngine.Object;


namespace ElroRia.Hellraiser.Shop.Net.Commands
{
    class BuyShopItemServerCommand : ProtoNetCommand<ShopBuyItem.Response>
    {
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public ParseRewardHelper ParseReward { get; set; }

        public override void Execute()
        {

            switch (Msg.error)
            {
                case ErrorCodes.OK:
                {
                    List<ObtainedProduct> rewards = Msg.obtainedProducts.obtainedProducts;
                    RewardViewVO vo = ParseReward.Parse(rewards);
                    GeneralCallbacks.BuyShopItemSuccessCallback.Dispatch(vo);
                    break;    
                }

                default:
                    // Some error
                    GeneralCallbacks.BuyShopItemFailureCallback.Dispatch((int)Msg.error);
                    break;
            }
            
        }

        /// <summary>
        /// Only the Currency's Amount is sent, explicitly cast to int for the protocol field; its
        /// Id is not part of the request.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(string itemID, Currency Hc1ExpectedAmount)
        {
            ShopBuyItem.Request protoMsg = new ShopBuyItem.Request()
            {
                itemId = itemID,
                expectedHc1Compensation = (int) Hc1ExpectedAmount.Amount
            };

            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.ShopBuyItem, protoMsg);
        }
    }
}
