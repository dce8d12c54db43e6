/*
 * Applies a collection map update reply. On OK, each changed entry is written into the player's
 * own map, then the change list is dispatched. Any other error code goes only to the fail callback
 * and leaves the model untouched.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.RockyCore.ProtobufNet.Commands;
using System.Collections.Generic;
using Response = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapUpdate.Response;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	/// <summary>
	/// Handles the server's notice that collection map entries changed: they are taken over into
	/// the model and handed on to an open map.
	/// </summary>
	class UpdateCollectionMapServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// A reply without an entries container counts as no changes, so listeners still
				// get an empty, non-null list.
				List<CollectionMapEntry> changedEntries = Msg.entries != null ? Msg.entries.entries : new List<CollectionMapEntry>();
				for (int i = 0; i < changedEntries.Count; i++)
				{
					CollectionMapModel.UpdateMyCollectionEntry(changedEntries[i].collectorsId, changedEntries[i].state, changedEntries[i].isNew);
				}
				// Dispatched after the loop, so listeners reading the model already see the new
				// states.
				CollectionMapCallbacks.UpdateCollectionMapUpdadeSuccessCallback.Dispatch(changedEntries);
			}
			else
			{
				CollectionMapCallbacks.UpdateCollectionMapFailCallback.Dispatch(Msg.error);
			}
		}
	}
}
