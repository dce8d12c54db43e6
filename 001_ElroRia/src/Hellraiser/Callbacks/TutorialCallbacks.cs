/*
 * Holds a single payload-free tutorial signal that listeners subscribe to.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	public class TutorialCallbacks
	{
		public Signal OpenQuestPopoupAfterBattleOfTitans = new Signal();
	}
}
