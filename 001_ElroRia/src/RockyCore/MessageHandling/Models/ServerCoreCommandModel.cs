/*
 * Maps command ids to response signals in the same way as ServerCommandModel.
 * ServerResponseCommand consults this model first, so a registration here wins when an id is in
 * both models.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.RockyCore.MessageHandling.Models
{
	public class ServerCoreCommandModel : IServerCoreCommandModel
	{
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
