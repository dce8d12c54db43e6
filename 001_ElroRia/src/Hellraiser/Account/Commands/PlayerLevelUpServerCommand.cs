/*
 * Handles the server's reply to a level-up request and builds that request. On OK it remembers the
 * old level and stores the new one on AccountDataModel. It then parses the single rewards
 * container into a consolidated VO and dispatches it with the previous level, then records the new
 * level with the TrackingManager. Any other code dispatches PlayerLevelUpFailCallback with the raw
 * error. The request carries no fields.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.SimpleLogger;
using JetBrains.Annotations;
using Request = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevelUp.Request;
using Response = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevelUp.Response;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class PlayerLevelUpServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class PlayerLevelUpServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public ParseRewardHelper ParseReward { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:

                    // The old level is read before it is overwritten. Success listeners thus get
                    // the previous level as an argument and the new one from the model; for
                    // example, a level 4 to 5 step passes 4 while PlayerLevel already reads 5.
                    long curLevel = AccountDataModel.PlayerLevel;
                    AccountDataModel.PlayerLevel = Msg.newLevel;

                    // The parser takes a list of containers, so the one rewards container from
                    // this response is wrapped in a one-element list.
                    var rewardsContainers = new List<ObtainedProducts>();
                    rewardsContainers.Add(Msg.rewards);

                    ConsolidatedRewardVO rewards = ParseReward.ParseAndConsolidateRewards(rewardsContainers);

                    AccountCallbacks.PlayerLevelUpSuccessCallback.Dispatch(rewards, curLevel);

                    Things.Get<TrackingManager>().TrackAchievedLevel(AccountDataModel.AccountDataVo.AccountHash,
                        AccountDataModel.PlayerId, Msg.newLevel);

                    break;
                default:
                    // The error goes out as the ErrorCodes value itself, not cast to int as in the
                    // login and register failure callbacks.
                    AccountCallbacks.PlayerLevelUpFailCallback.Dispatch(Msg.error);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            Request request = new Request();

            return new SendProtoNetMessageVO(Net.Generated.Commands.PlayerLevelUp, request);
        }
    }
}
