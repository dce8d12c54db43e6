/*
 * Requests the player's own collection map and merges the reply into the model. CreateRequest
 * sends an empty CollectionMap request. Execute passes each returned entry to
 * UpdateMyCollectionEntry, which adds the entry or overwrites its state and new flag.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap.Request;
using Response = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap.Response;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	/// <summary>
	/// Handles the reply with the player's own collection map: each entry is taken over into the
	/// model.
	/// </summary>
	class GetCollectionMapServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// A reply without entries changes nothing. Entries already held but absent from
				// the reply stay, since the own map is only updated here, never cleared.
				if (Msg.entries != null)
				{
					for (int i = 0; i < Msg.entries.entries.Count; i++)
					{
						var entry = Msg.entries.entries[i];
						CollectionMapModel.UpdateMyCollectionEntry(entry.collectorsId, entry.state, entry.isNew);
					}
				}
			}
			else
			{
				CollectionMapCallbacks.GetCollectionMapFailCallback.Dispatch(Msg.error);
			}
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.CollectionMap, new Request());
		}
	}
}
