/*
 * Builds a ValidateLogin request from a mail and password and turns the server's answer into one
 * of two AccountCallbacks signals. Execute stores nothing. ErrorCodes.OK fires
 * ValidateAccountCredentialsSuccessfull, and any other code fires ValidateAccountCredentialsFailed
 * with that code.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ValidateLoginRequest = ElroRia.Hellraiser.Net.Generated.Account.ValidateLogin.Request;
using ValidateLoginResponse = ElroRia.Hellraiser.Net.Generated.Account.ValidateLogin.Response;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.Hellraiser.Account.Commands
{
    /// <summary>
    /// Signal for the validate login response.
    /// </summary>
    public class ValidateLoginCredentialsServerSignal : ServerClientSignal { }

    /// <summary>
    /// Command to handle the validate login response.
    /// </summary>
    internal class ValidateLoginCredentialsServerCommand : ProtoNetCommand<ValidateLoginResponse>
    {
        #region Injects

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        #endregion

        public override void Execute()
        {
            // OK is the only code treated as success; all others, known or not, go to the failure
            // callback.
            switch (Msg.error)
            {
                case ErrorCodes.OK:
            
                    AccountCallbacks.ValidateAccountCredentialsSuccessfull.Dispatch();
                    break;
                default:
                    // The server code is passed on unchanged, so listeners can tell the kinds of
                    // failure apart.
                    AccountCallbacks.ValidateAccountCredentialsFailed.Dispatch(Msg.error);
                    break;
            }
        }

        /// <summary>
        /// Creates a new validate login request.
        /// </summary>
        /// <param name="mail">Passed email address.</param>
        /// <param name="password">Passed password.</param>
        /// <returns>Returns the wrapped vo object.</returns>
        public static ISendProtoNetMessageVO CreateRequest(string mail, string password)
        {
            // Mail and password are sent exactly as given, with no trimming or checks here.
            var request = new ValidateLoginRequest { mail = mail, password = password };

            return new SendProtoNetMessageVO(NetCommands.ValidateLogin, request, null);
        }
    }
}
