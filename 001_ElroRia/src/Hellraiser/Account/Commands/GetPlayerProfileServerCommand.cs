/*
 * Fetches either the player's own profile or another player's, and fills PlayerProfileModel with
 * it. The reply's alliance crest is first turned into an AllianceCrestVO. The request that was
 * sent then decides the path: a request carrying an account id fills the visited profile through
 * InitVisitorProfile, and any other request fills the own profile. Both paths end with the success
 * callback, and an error ends with the failure callback carrying the error code.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Account;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.UserInterfaces.Dialogs;
using AllianceInfoDialog = ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.Utils;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.RestService.Utils;
using PlayerProfile = ElroRia.Hellraiser.Net.Generated.PlayerProfile;
using PlayerProfileMessage = ElroRia.Hellraiser.Net.Generated.Account.PlayerProfile;

namespace ElroRia.Hellraiser.Account.Commands {

    public class GetPlayerProfileServerSignal : ServerClientSignal {
        public GetPlayerProfileServerSignal() { }
    }

    class GetPlayerProfileServerCommand : ProtoNetCommand<PlayerProfileMessage.Response> {

        #region Injections

        [Inject]
        public PlayerProfileModel PlayerProfileModel { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        #endregion

        public GetPlayerProfileServerCommand() { }

        public override void Execute() {
            if (Msg.error != ErrorCodes.OK) {
                // The error code is passed on and the model is left unchanged.
                AccountCallbacks.GetPlayerProfilesFailCallback.Dispatch(Msg.error);
                return;
            }

            PlayerProfile playerProfile = Msg.playerProfile;
            // If the reply has no crest, the VO stays as newly constructed with its default
            // values.
            var allianceCrest = new AllianceInfoDialog.AllianceCrestVO();

            if (playerProfile.allianceCrest != null) {
                // Both crest colors go through ProtoHelper.ConvertColor. The icon id is copied as
                // is.
                allianceCrest.IconID = playerProfile.allianceCrest.icon;
                allianceCrest.IconColor = ProtoHelper.ConvertColor(playerProfile.allianceCrest.foregroundColor);
                allianceCrest.BackgroundColor = ProtoHelper.ConvertColor(playerProfile.allianceCrest.backgroundColor);
            }

            // A profile asked for by its id (the own one is asked for without) is the one visited.
            PlayerProfileMessage.Request request = Request as PlayerProfileMessage.Request;
            if (request != null && request.accountId != null) {
                InitVisitorProfile(PlayerProfileModel, playerProfile);
                AccountCallbacks.GetPlayerProfilesSuccessCallback.Dispatch();
                return;
            }

            // The own profile takes its name from the locally stored account data rather than from
            // the reply. The other fields are copied one to one in the order InitMyProfile
            // expects.
            PlayerProfileModel.InitMyProfile(AccountDataModel.AccountDataVo.Name, playerProfile.infamyPoints, playerProfile.infamyRank,
                playerProfile.fightingPitPoints, playerProfile.fightingPitRank, playerProfile.adventureModeStageOwnedStars,
                playerProfile.adventureModeStageTotalStars, playerProfile.xp, playerProfile.level, playerProfile.allianceId,
                playerProfile.playerAlliancePoints, playerProfile.lastSeasonAlliancePoints, playerProfile.lastSeasonAllianceRank,
                playerProfile.allianceName, allianceCrest, playerProfile.allianceTag);

            AccountCallbacks.GetPlayerProfilesSuccessCallback.Dispatch();
        }

        /// <summary>Another player's profile becomes the visited one (also carried by the reply with that player's collection map).</summary>
        public static void InitVisitorProfile(PlayerProfileModel pModel, PlayerProfile pProfile) {
            // Builds the crest the same way as Execute does, since it is static and cannot share
            // that local value. Unlike the own-profile path, the name comes from the reply.
            var allianceCrest = new AllianceInfoDialog.AllianceCrestVO();
            if (pProfile.allianceCrest != null) {
                allianceCrest.IconID = pProfile.allianceCrest.icon;
                allianceCrest.IconColor = ProtoHelper.ConvertColor(pProfile.allianceCrest.foregroundColor);
                allianceCrest.BackgroundColor = ProtoHelper.ConvertColor(pProfile.allianceCrest.backgroundColor);
            }
            pModel.InitVisitorProfile(pProfile.name, pProfile.infamyPoints, pProfile.infamyRank,
                pProfile.fightingPitPoints, pProfile.fightingPitRank, pProfile.adventureModeStageOwnedStars,
                pProfile.adventureModeStageTotalStars, pProfile.xp, pProfile.level, pProfile.allianceId,
                pProfile.playerAlliancePoints, pProfile.lastSeasonAlliancePoints, pProfile.lastSeasonAllianceRank,
                pProfile.allianceName, allianceCrest, pProfile.allianceTag);
        }

        /// <summary>
        /// With no id the request carries no accountId, so the reply is treated as the own profile.
        /// With an id, it is converted by ToServer and the reply becomes the visited profile.
        /// </summary>
        public static ISendProtoNetMessageVO CreateRequest(UUID accountID = null) {
            var msgData = new PlayerProfileMessage.Request();
            if (accountID != null) {
                msgData.accountId = accountID.ToServer();
            }
            return new SendProtoNetMessageVO(Net.Generated.Commands.PlayerProfile, msgData);
        }
    }
}
