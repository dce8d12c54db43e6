/*
 * Changes the account's mail and password in two steps. The pre-server command queues the new
 * credentials on AccountDataModel and then sends the request, so the queued data is in place when
 * the reply arrives. On OK the reply handler builds an account VO from the queue, saves it,
 * triggers a preference sync to the server and dispatches success. On any other code it dispatches
 * failure with the error. In both cases the queued credentials are discarded afterwards.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.AccountHandling.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.VOs;
using JetBrains.Annotations;
using strange.extensions.signal.impl;
using Request = ElroRia.Hellraiser.Net.Generated.Account.SetAccountCredentials.Request;
using Response = ElroRia.Hellraiser.Net.Generated.Account.SetAccountCredentials.Response;

namespace ElroRia.Hellraiser.Account.Commands
{
    [UsedImplicitly]
    public class SetAccountCredentialsPreServerSignal : Signal<NewAccountCredentialsVO>
    {
    }

    [UsedImplicitly]
    public class SetAccountCredentialsPreServerCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public NewAccountCredentialsVO NewCredentials { get; set; }

        [Inject]
        public AccountDataModel AccountData { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessage { get; set; }

        public override void Execute()
        {
            // Enqueueing must come before the dispatch; the reply handler reads the queued values
            // rather than anything in the response.
            AccountData.EnqueueNewAccountCredentials(NewCredentials);
            SendServerMessage.Dispatch(
                SetAccountCredentialsServerCommand.CreateRequest(NewCredentials.NewEMail, NewCredentials.NewPassword)
            );
        }
    }

    public class SetAccountCredentialsServerSignal : ServerClientSignal
    {
    }

    [UsedImplicitly]
    internal class SetAccountCredentialsServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountData { get; set; }

        [Inject]
        public SaveAccountDataSignal SaveAccountData { get; set; }

        [Inject]
        public SavePreferencesOnServerPreServerSignal SavePrefsOnServer { get; set; }

        public override void Execute()
        {
            switch (Msg.error)
            {
                case ErrorCodes.OK:
                {
                    // The VO must be taken from the queue before DiscardSavedNewCredentials runs
                    // at the end of Execute.
                    AccountDataVO newAccountData = AccountData.GetNewAccountVoFromEnqueuedAccountData();

                    SaveAccountData.Dispatch(newAccountData);
                    // SavePrefsOnServer is dispatched only after a successful credential change,
                    // which runs SavePreferencesOnServerPreServerCommand and may send the current
                    // preferences.
                    SavePrefsOnServer.Dispatch();
                    AccountCallbacks.SetAccountCredentialsSuccessfull.Dispatch();
                    break;
                }
                default:
                {
                    AccountCallbacks.SetAccountCredentialsFailed.Dispatch(Msg.error);
                    break;
                }
            }

            // Discarding after the switch clears the queue on success and on failure alike, so the
            // next change starts with nothing pending.
            AccountData.DiscardSavedNewCredentials();
        }

        public static ISendProtoNetMessageVO CreateRequest(string mail, string password)
        {
            var request = new Request
            {
                mail = mail,
                password = password
            };

            return new SendProtoNetMessageVO(Net.Generated.Commands.SetAccountCredentials, request);
        }
    }
}
