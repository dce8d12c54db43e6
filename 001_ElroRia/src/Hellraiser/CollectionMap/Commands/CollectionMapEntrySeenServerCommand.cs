/*
 * Marks collection map entries as seen on the server and then applies the change locally.
 * CreateRequest packs the collector ids into an UpdateEntriesSeen request. On an OK reply, Execute
 * reads those ids back from the request it answered and clears their new flag in the model. Any
 * other code goes to the fail callback and leaves the flags unchanged.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.CollectionMap.UpdateEntriesSeen.Request;
using Response = ElroRia.Hellraiser.Net.Generated.CollectionMap.UpdateEntriesSeen.Response;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	/// <summary>
	/// Handles the reply to marking collection map entries as seen: once the server agrees, the
	/// requested entries lose their new flag.
	/// </summary>
	class CollectionMapEntrySeenServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// The ids come from the sent request, not from the reply; MarkMyEntriesSeen skips
				// ids that are not in the player's map.
				CollectionMapModel.MarkMyEntriesSeen((Request as Request).collectorsIds);
			}
			else
			{
				CollectionMapCallbacks.CollectionMapEntrySeenFailCallback.Dispatch(Msg.error);
			}
		}

		public static ISendProtoNetMessageVO CreateRequest(IEnumerable<string> collectorsIds)
		{
			Request request = new Request();
			request.collectorsIds.AddRange(collectorsIds);
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.UpdateEntriesSeen, request);
		}
	}
}
