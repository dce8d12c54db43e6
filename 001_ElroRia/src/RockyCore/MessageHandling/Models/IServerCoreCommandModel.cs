/*
 * Registry contract that maps integer keys to server-client signals, with registration, a presence
 * check and lookup.
 */
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.RockyCore.MessageHandling.Models
{
	public interface IServerCoreCommandModel
    {
		bool          HasSignal(int key);

        void          RegisterSignal(ServerClientSignal signal, int key);
        ServerClientSignal GetSignal(int key);
    }
}
