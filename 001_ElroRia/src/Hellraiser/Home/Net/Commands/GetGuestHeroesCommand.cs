/*
 * Handles the server's reply to a players-formation request and also builds that request. On an OK
 * reply, the five formation heroes become a slot-keyed dictionary of balancing blueprints, which
 * is wrapped in a GuestHeroesVO and dispatched on GuestHeroesReceivedSignal. Any other error code
 * is only logged. CreateRequest copies the two halves of an account UUID into the generated
 * message type.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account.GetPlayersFormation;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Home.Net.Commands
{
    class GetGuestHeroesCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public ActorsBalancingModel ActorBalancingModel { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    GuestHeroesVO guestHeroesVO = new GuestHeroesVO(Convert(Msg.heroFormation));
                    GeneralCallbacks.GuestHeroesReceivedSignal.Dispatch(guestHeroesVO);
                    break;

                default:
                    // The logged text is the error name, then its numeric value in parentheses,
                    // then this message.
                    string message = "Error occurs on try to GetGuestHeroesCommand: " + Msg.error;

                    string detailedMessage = Msg.error + " (" + (int)Msg.error + "): " + message;
                    LoggerUtil.LogError(LoggerTags.Network, (int)Msg.error, detailedMessage);
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest(Hellraiser.Net.VOs.UUID accoutId)
        {
            // Copies the high and low halves field by field into the generated UUID type.
            var uuid = new Hellraiser.Net.Generated.UUID();
            uuid.mostSigBits = accoutId.MostSignifcantBits;
            uuid.leastSigBits = accoutId.LeastSignifcantBits;

            var req = new Request { accountId = uuid };
            return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetPlayersFormation, req);
        }

        /// <summary>
        /// Always yields five entries keyed 0 to 4, from hero1 to hero5; empty slots stay as null
        /// values, which the lineup code skips.
        /// </summary>
        Dictionary<int, ActorDataModel> Convert(HeroFormation heroFormation)
        {
            Dictionary<int, ActorDataModel> heroes = new Dictionary<int, ActorDataModel>();
            
            heroes.Add(0, Parse(heroFormation.hero1));
            heroes.Add(1, Parse(heroFormation.hero2));
            heroes.Add(2, Parse(heroFormation.hero3));
            heroes.Add(3, Parse(heroFormation.hero4));
            heroes.Add(4, Parse(heroFormation.hero5));

            return heroes;
        }

        ActorDataModel Parse(Hero hero)
        {
            if (hero == null)
            {
                return null;
            }

            // Maps a server hero to its ActorDataModel through the balancing model.
            return ActorBalancingModel.GetBlueprint(hero);
        }
    }
}
