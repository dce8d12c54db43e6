/*
 * Maps a command id to the signal that handles its response. Registering an id again replaces the
 * earlier signal. GetSignal throws KeyNotFoundException for an unknown id, so callers check
 * HasSignal first.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.RockyCore.MessageHandling.Models {
    public class ServerCommandModel {
        internal const string RESPONSES = "responses";

		private readonly Dictionary<int, ServerClientSignal> commandDictionary = new Dictionary<int, ServerClientSignal>();

		public bool HasSignal(int key)
		{
			return commandDictionary.ContainsKey(key);
		}

		public void RegisterSignal(ServerClientSignal signal, int key)
		{
            commandDictionary[key] = signal;
		}

		public ServerClientSignal GetSignal(int key)
		{
			return commandDictionary [key];
		}
    }
}
