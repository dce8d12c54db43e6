/*
 * Requests the player's level and XP. On an OK reply it builds a PlayerXPPopupVO that compares the
 * stored values with the new ones, stores the new XP, and dispatches the success callback with
 * that VO. An error is logged under the XP tag and sent to the failure callback.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using PlayerLevel = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands {

    public class GetPlayerXPServerSignal : ServerClientSignal {
        public GetPlayerXPServerSignal() { }
    }


    class GetPlayerXPServerCommand : ProtoNetCommand<PlayerLevel.Response> {

        #region Injections

        [Inject]
        public AccountDataModel AccountModel { get; set; }
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        #endregion

        public GetPlayerXPServerCommand() { }

        public override void Execute() {

            if (Msg.error != ErrorCodes.OK) {
                LoggerUtil.LogError(LoggerTags.XP, "Error occurs in GetPlayerLevelCommand: " + Msg.error);
                AccountCallbacks.GetPlayerXPFailCallback.Dispatch(Msg.error);
                return;
            }

            // The VO is built before XP is overwritten, so it still captures the previous XP and
            // level next to the reply's new level and XP. Swapping these two lines would pass the
            // new XP twice.
            var playerXPPopupVO = new PlayerXPPopupVO(AccountModel.PlayerLevel, Msg.level, Msg.xp, AccountModel.XP);
            // Only XP is written to the model here, and PlayerLevel keeps its stored value.
            AccountModel.XP = Msg.xp;

            AccountCallbacks.GetPlayerXPSuccessCallback.Dispatch(playerXPPopupVO);
        }

        public static ISendProtoNetMessageVO CreateRequest() {
            var msgData = new PlayerLevel.Request();
            return new SendProtoNetMessageVO(Net.Generated.Commands.PlayerLevel, msgData);
        }
    }
}
