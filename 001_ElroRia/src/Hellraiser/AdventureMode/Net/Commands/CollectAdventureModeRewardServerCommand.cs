/*
 * Defines the signal and the command that handle the server reply to a world star-reward
 * collection, and builds that request. On success the command marks the reward collected in
 * AdventureModeModel, using the difficulty, world and star threshold from the original request
 * rather than from the reply, then parses the granted products and dispatches the success callback
 * with them. On any other code it dispatches the fail callback with the error code and leaves the
 * model unchanged.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AdventureMode.CollectStarReward;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.AdventureMode.Net.Commands
{
    public class CollectAdventureModeRewardServerSignal : ServerClientSignal
    {

    }

    /// <summary>
    /// Collects rewards for the given world.
    /// </summary>
    class CollectAdventureModeRewardServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public AdventureModeCallbacks AdventureModeCallbacks { get; set; }

        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public ParseRewardHelper ParseReward { get; set; }

        public override void Execute()
        {
            if (Msg.error == ErrorCodes.OK)
            {
                Request request = Request as Request;
                // The request object is the one built by CreateRequest, so its stars value is the
                // threshold that identifies the reward within the world.
                AdventureModeModel.SetWorldRewardCollected((EAdventureMapDifficulty)request.difficulty, request.world, request.stars);
                
                // The reply carries a single product set, so it is wrapped in a list to fit the
                // parse helper's input.
                List<ObtainedProducts> rewards = new List<ObtainedProducts> { Msg.rewards };
                var rewardsVO = ParseReward.ParseAndConsolidateRewards(rewards);
                AdventureModeCallbacks.AdventureModeCollectSuccessfulCallback.Dispatch(rewardsVO);
            }
            else
            {
                AdventureModeCallbacks.AdventureModeCollectFailCallback.Dispatch(Msg.error);
            }
        }

        /// <summary>
        /// The request is keyed by difficulty as an int, world ID and the reward's StarsToComplete,
        /// and those same three values come back to Execute with the reply.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(WorldVO world, WorldCompletionRewardVO rewardToCollect)
        {
            var request = new Request
            {
                difficulty = (int)world.Difficulty,
                world = world.ID,
                stars = rewardToCollect.StarsToComplete
            };
            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.CollectStarReward, request, null);
        }
    }
}
