/*
 * Handles the server reply to a gacha ticket redeem and builds the matching request. On success
 * the command adds the returned hero to HeroesInventoryModel and subtracts the hard and item
 * currency the server reports as used. Only then does it fire GachaSuccessCallback with the new
 * actor and the requested item id, so listeners already see the updated inventory and balances.
 * Any other error code fires GachaFailCallback with the code as an int.
 */
using ElroRia.Hellraiser.Net.Generated.Gacha;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Net.Generated.Gacha.RedeemGachaTickets;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.Gacha.Net {
    public class RedeemGachaTicketServerSignal : ServerClientSignal { }

    class RedeemGachaTicketServerCommand : ProtoNetCommand<Response> {

        [Inject]
        public HeroesInventoryModel HeroInventory { get; set; }

        [Inject]
        public CashModel CashModel { get; set; }

        [Inject]
        public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        public override void Execute() {
            ActorDataModel actorModel = null;
            if (Msg.error == ErrorCodes.OK) {
                // The sent request is read back to get the item id for the success callback.
                var request = Request as Request;
                actorModel = HeroInventory.ParseAndAdd(Msg.hero);
                UpdateCurrencies();
                CharacterManagementCallbacks.GachaSuccessCallback.Dispatch(actorModel, request.itemId);
            } else {
                CharacterManagementCallbacks.GachaFailCallback.Dispatch((int)Msg.error);
            }
        }


        void UpdateCurrencies() {
            // Each used currency is optional in the reply, and a null entry is skipped.
            if (Msg.usedHC != null) {
                CashModel.Subtract(Msg.usedHC.id, Msg.usedHC.amount);
            }
            if (Msg.usedItemCurrency != null) {
                CashModel.Subtract(Msg.usedItemCurrency.id, Msg.usedItemCurrency.amount);
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(int gachaItemId, Currency expectedHc1Compensation) {
            // The expected compensation's Amount is cast to int for the message field.
            return new SendProtoNetMessageVO(ElroRia.Hellraiser.Net.Generated.Commands.RedeemGachaTickets, new Request { itemId = gachaItemId, expectedHc1Compensation = (int)expectedHc1Compensation.Amount });

        }
    }
}
