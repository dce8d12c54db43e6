// Stand-in for the game server: the replies for what a player owns (heroes, equipment, gacha, shop, offers, rewards, quests, collection map), from the request and the account's
// state. Null for a command that this part does not answer.
using ElroRia.Hellraiser.Net.Generated;

namespace GameServer
{
	public partial class Session
	{
		private object AnswerOwned(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				default:
					return null;
			}
		}
	}
}
