/*
 * Signal with no payload and no members of its own.
 */
using strange.extensions.signal.impl;

namespace ElroRia.RockyCore.MessageHandling.Signals
{
	public class ZoneSelectedSignal : Signal
	{
	}
}
