using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem.Response;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	/// <summary>
	/// Handles the swap reply: once the server confirms, the item in the requested slot goes back to
	/// the inventory and the requested item takes its place.
	/// </summary>
	class HeroSwapItemServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		public override void Execute()
		{
			switch (Msg.error)
			{
				case ErrorCodes.OK:
					Request request = (this.Request as Request);
					ActorDataModel actorModel = HeroesInventoryModel.GetHero(request.heroId.id);
					EquipmentItemVO oldItem = actorModel.EquipmentSlots[request.slotIndex].EquipmentItem;
					if (oldItem != null)
					{
						EquipmentInventoryModel.Unequip(oldItem, actorModel);
					}
					EquipmentItemVO newItem = EquipmentInventoryModel.Equip(request.itemId, request.slotIndex, actorModel);
					CharacterManagementCallbacks.HeroSwapItemSuccessCallback.Dispatch(oldItem, newItem, (int)Msg.error);
					break;
				default:
					CharacterManagementCallbacks.HeroSwapItemFailureCallback.Dispatch((int)Msg.error);
					break;
			}
		}

		/// <summary>
		/// The hero is sent by its ServerID; the compensation is sent as its amount.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest(int heroServerId, int itemId, int slotIndex, Currency expectedHC1Compensation)
		{
			Request request = new Request
			{
				heroId = new HeroId { id = heroServerId },
				itemId = itemId,
				slotIndex = slotIndex,
				expectedHc1Compensation = (int)expectedHC1Compensation.Amount
			};
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.HeroSwapItem, request);
		}
	}
}
