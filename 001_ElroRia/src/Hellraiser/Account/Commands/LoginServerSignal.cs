using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.Account.Commands {

    /// <summary>
    /// Sends Login request to the server.
    /// </summary>
    public class LoginServerSignal : ServerClientSignal {
        /// <summary>
        /// Has no fields of its own and only marks the login request.
        /// </summary>
        public LoginServerSignal() { }
    }
}
