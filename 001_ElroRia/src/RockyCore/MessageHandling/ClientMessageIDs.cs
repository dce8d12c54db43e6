using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.RockyCore.MessageHandling
{
	/// <summary>
	/// Command ids of the login and setup requests, as SentMessagesModel keys them. The session id,
	/// story-of-money and first-session-reset requests have no command in the contracts, so no request
	/// is ever pending under their ids.
	/// </summary>
	public static class ClientMessageIDs
	{
		public const int LOGIN_SERVER_CMD = (int)NetCommands.Login;
		public const int REGISTER_ACCOUNT_CMD = (int)NetCommands.Register;
		public const int GET_INITIAL_DATA_COMMAND = (int)NetCommands.InitialData;
		public const int GET_SESSIONID_CMD = -1;
		public const int STORY_OF_MONEY_SEEN_CMD = -2;
		public const int RESET_FIRST_SESSION_STATE_CMD = -3;
	}
}
