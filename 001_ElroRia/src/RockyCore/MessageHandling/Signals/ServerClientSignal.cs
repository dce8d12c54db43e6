/*
 * Abstract base for the per-command response signals, each carrying a ServerMessageVO. The command
 * models store instances of it by command id.
 */
using ElroRia.RockyCore.MessageHandling.VOs;
using strange.extensions.signal.impl;

namespace ElroRia.RockyCore.MessageHandling.Signals
{
	public abstract class ServerClientSignal : Signal<ServerMessageVO>
	{
        protected ServerClientSignal() {}
	}
}
