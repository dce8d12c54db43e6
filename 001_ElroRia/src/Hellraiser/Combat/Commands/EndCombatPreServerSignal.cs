/*
 * Payload-free signal that EndOfCombatServerCall dispatches to start the end-of-combat request.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Combat.Commands
{
	public class EndCombatPreServerSignal : Signal
	{
	}
}
