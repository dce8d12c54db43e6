// Stand-in for the game server: the replies for the account's and the social side's requests (profile, alliances, feedback, ...), from the request and the account's
// state. Null for a command that this part does not answer.
using ElroRia.Hellraiser.Net.Generated;

namespace GameServer
{
	public partial class Session
	{
		private object AnswerAccount(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				default:
					return null;
			}
		}
	}
}
