// Stand-in for the game server: the replies for battles (start and end of a stage's or an opponent's battle), from the request and the account's
// state. Null for a command that this part does not answer.
using ElroRia.Hellraiser.Net.Generated;

namespace GameServer
{
	public partial class Session
	{
		private object AnswerCombat(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				default:
					return null;
			}
		}
	}
}
