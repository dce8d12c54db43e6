/*
 * Asks the server about one collector id and forwards the answer. CreateRequest puts the id into a
 * CollectorsIdInfo request. Execute hands the reply's completedStars to the success callback, or
 * the error code to the fail callback, without touching any model.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectorsIdInfo.Request;
using Response = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectorsIdInfo.Response;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	/// <summary>
	/// Handles the reply with the star rewards a player has completed for one collector id.
	/// </summary>
	class GetCollectorsIDInfoServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// completedStars is passed on exactly as the server sent it.
				CollectionMapCallbacks.GetCollectorsIDInfoSuccessCallback.Dispatch(Msg.completedStars);
			}
			else
			{
				CollectionMapCallbacks.GetCollectorsIDInfoFailCallback.Dispatch(Msg.error);
			}
		}

		public static ISendProtoNetMessageVO CreateRequest(string collectorsId)
		{
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.CollectorsIdInfo, new Request { collectorsId = collectorsId });
		}
	}
}
