using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Prime31;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UpdateAccountDataRequest = ElroRia.Hellraiser.Net.Generated.Account.UpdateAccountData.Request;
using UpdateAccountDataResponse = ElroRia.Hellraiser.Net.Generated.Account.UpdateAccountData.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands
{
    /// <summary>
    /// Signal for update account data in preserver. 
    /// Wrapper Method for easier usage.
    /// </summary>
    public class UpdateAccountDataPreServerSignal : Signal<string> { }

    /// <summary>
    /// Command to send UpdateAccountDataRequest message to server.
    /// </summary>
    public class UpdateAccountDataPreServerCommand : Command
    {
        #region Injects

        /// <summary>
        /// The player name dispatched with UpdateAccountDataPreServerSignal.
        /// </summary>
        [Inject] public string Name { get; set; }

        [Inject] public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        #endregion

        /// <summary>
        /// Entry point invoked when signal is dispatched
        /// </summary>
        public override void Execute()
        {
            // This command only sends the request. UpdateAccountDataServerCommand applies the name
            // once the server accepts it.
            SendServerMessageSignal.Dispatch(UpdateAccountDataServerCommand.CreateRequest(Name));
        }
    }

    /// <summary>
    /// Signal for the UpdateAccountDataResponse.
    /// </summary>
    public class UpdateAccountDataServerSignal : ServerClientSignal { }

    /// <summary>
    /// Command to handle the UpdateAccountDataResponse.
    /// </summary>
    internal class UpdateAccountDataServerCommand : ProtoNetCommand<UpdateAccountDataResponse>
    {
        #region Injects

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        #endregion

        public override void Execute()
        {
            if (Msg.error == ErrorCodes.OK)
            {
                // The new name is taken from the request that was sent. The local name therefore
                // changes only after the server confirms with NO_ERROR.
                UpdateAccountDataRequest request = (UpdateAccountDataRequest)Request;
                AccountDataModel.AccountDataVo.UpdateName(request.name);

                AccountCallbacks.UpdateAccountDataSuccessCallback.Dispatch();
            }
            else
            {
                // On failure AccountDataVo keeps the old name, and the error code is passed on.
                AccountCallbacks.UpdateAccountDataFailCallback.Dispatch(Msg.error);
            }
        }

        /// <summary>
        /// Creates an UpdateAccountDataRequest.
        /// </summary>
        /// <param name="playerName">Name of the player.</param>
        /// <returns>Returns the wrapped vo object.</returns>
        public static ISendProtoNetMessageVO CreateRequest(string playerName)
        {
            var request = new UpdateAccountDataRequest
            {
                name = playerName,
            };

            return new SendProtoNetMessageVO(NetCommands.UpdateAccountData, request, null);
        }
    }
}
