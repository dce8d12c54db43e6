// Stand-in for the game server: the replies for the modes a player enters from Home (adventure map, PvP, leaderboards, team, energy), from the request and the account's
// state. Null for a command that this part does not answer.
using ElroRia.Hellraiser.Net.Generated;

namespace GameServer
{
	public partial class Session
	{
		private object AnswerModes(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				default:
					return null;
			}
		}
	}
}
