/*
 * Parameterless StrangeIoC signal; dispatching it passes no data to listeners.
 */
using System;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Console.Signals
{
	public class DestroyTouchConsoleSignal : Signal
	{
	}
}
