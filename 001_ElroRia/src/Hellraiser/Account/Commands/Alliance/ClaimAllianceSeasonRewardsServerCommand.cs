/*
 * Claims the alliance season rewards and handles the reply. CreateRequest builds the outgoing
 * message. On OK, Execute parses the obtained products into a reward value object, clears the
 * model's awaiting rewards and hands the parsed rewards to the success callback. Any other error
 * code goes to the failure callback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using AllianceSeasonClaimRewards = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonClaimRewards;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;

namespace ElroRia.Hellraiser.Account.Commands.Alliance
{
    public class ClaimAllianceSeasonRewardsServerSignal : ServerClientSignal
    {
    }

    /// <summary>
    /// On success the obtained products are applied to the account, the awaiting season rewards are
    /// cleared and the parsed rewards go to the success callback.
    /// </summary>
    internal class ClaimAllianceSeasonRewardsServerCommand : ProtoNetCommand<AllianceSeasonClaimRewards.Response>
    {
        [Inject] public AccountCallbacks AccountCallbacks { get; set; }

        [Inject] public AccountDataModel AccountDataModel { get; set; }

        [Inject] public ParseRewardHelper ParseRewardHelper { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    var rewardVo = ParseRewardHelper.Parse(Msg.obtainedProducts.obtainedProducts);
                    // Cleared before the callback dispatches, so listeners already see no awaiting
                    // rewards; on failure the awaiting rewards are kept.
                    AccountDataModel.AllianceModel.SetAwaitingRewards(null);
                    AccountCallbacks.AllianceClaimRewardsSuccessCallback.Dispatch(rewardVo);
                    break;
                default:
                    AccountCallbacks.AllianceClaimRewardsFailureCallback.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// The request carries no fields: it names no season or reward, only the
        /// AllianceSeasonClaimRewards command id.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest()
        {
            return new SendProtoNetMessageVO(Net.Generated.Commands.AllianceSeasonClaimRewards, new AllianceSeasonClaimRewards.Request());
        }
    }
}
