/*
 * Signal type that carries a RedeemGachaTicketVO (the gacha item id plus the hard-currency
 * compensation the client expects) to the redeem command.
 */
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.Gacha.Commands {
    public class RequestRedeemGachaTicketPreServerSignal : strange.extensions.signal.impl.Signal<RedeemGachaTicketVO> { }
    
    public class RedeemGachaTicketVO {
        public int ItemID;
        public Currency ExpectedHc1Compensation;

        public RedeemGachaTicketVO(int itemID, Currency expectedHc1Compensation) {
            ItemID = itemID;
            ExpectedHc1Compensation = expectedHc1Compensation;
        }
    }
}
