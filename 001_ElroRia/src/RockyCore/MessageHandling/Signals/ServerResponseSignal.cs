/*
 * Carries every received server message; OnMessageReceived dispatches it once per incoming
 * command.
 */
using ElroRia.RockyCore.MessageHandling.VOs;
using strange.extensions.signal.impl;

namespace ElroRia.RockyCore.MessageHandling.Signals
{
	public class ServerResponseSignal : Signal<ServerMessageVO>
	{
    }
}
