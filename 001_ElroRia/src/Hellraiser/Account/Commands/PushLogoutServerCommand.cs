/*
 * Handles a logout pushed by the server, which the log text describes as a login on another
 * device. On OK it marks a session conflict on ConnectionModel before calling OnSessionLost, so
 * the flag is already true while that call runs. Other codes are only logged and leave the session
 * state untouched. CreateRequest builds an empty logout message.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.MessageHandling;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.SimpleLogger;
using JetBrains.Annotations;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Response = ElroRia.Hellraiser.Net.Generated.Account.Logout.Response;
using Request = ElroRia.Hellraiser.Net.Generated.Account.Logout.Request;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class PushLogoutServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class PushLogoutServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public ConnectionModel ConnectionModel { get; set; }

        [Inject]
        public ServerConnectionController ServerConnectionController { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // The conflict flag must come before OnSessionLost. Moving it after the call
                    // would mean that anything run inside OnSessionLost reads the old value.
                    ConnectionModel.SessionConflictDetected = true;
                    Debug.Log(
                        "*****************************************\nLogged in on another device this session is invalid\n***************************  ");
                    ServerConnectionController.OnSessionLost();
                    break;
                default:
                    LoggerUtil.LogError(LoggerTags.ACCOUNT,
                        $"Error occurs in GetCurrenciesCommand: {Msg.error}");
                    break;
            }
        }

        public static ISendProtoNetMessageVO CreateRequest()
        {
            Request request = new Request();
            return new SendProtoNetMessageVO(Net.Generated.Commands.Logout, request);
        }
    }
}
