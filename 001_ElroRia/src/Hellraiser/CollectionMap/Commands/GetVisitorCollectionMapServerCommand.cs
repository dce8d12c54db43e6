/*
 * Loads another player's collection map and profile for viewing. CreateRequest sends that
 * account's id. On an OK reply, Execute replaces the visitor map and sets the visitor profile
 * before firing the success callback, so listeners find both filled in. An error only fires the
 * fail callback and leaves the earlier visitor data in place.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CollectionMapCommon;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using System.Collections.Generic;
using Request = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor.Request;
using Response = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMapVisitor.Response;

namespace ElroRia.Hellraiser.CollectionMap.Commands
{
	/// <summary>
	/// Handles the reply with another player's collection map and profile, which become the visitor map and profile.
	/// </summary>
	class GetVisitorCollectionMapServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		[Inject]
		public CollectionMapCallbacks CollectionMapCallbacks { get; set; }

		[Inject]
		public PlayerProfileModel PlayerProfileModel { get; set; }

		public override void Execute()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// A missing entries block becomes an empty list, so the visitor map is still
				// cleared rather than keeping the last visited player's entries.
				CollectionMapModel.SetVisitorCollection(Msg.entries != null ? Msg.entries.entries : new List<CollectionMapEntry>());
				GetPlayerProfileServerCommand.InitVisitorProfile(PlayerProfileModel, Msg.playerProfile);
				CollectionMapCallbacks.GetCollectionMapVisitorSuccess.Dispatch();
			}
			else
			{
				CollectionMapCallbacks.GetCollectionMapVisitorFail.Dispatch(Msg.error);
			}
		}

		public static ISendProtoNetMessageVO CreateRequest(UUID accountId)
		{
			// ToServer converts the UUID into the form the request's accountId field takes.
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.CollectionMapVisitor, new Request { accountId = accountId.ToServer() });
		}
	}
}
