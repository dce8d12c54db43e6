using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem.Response;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	/// <summary>
	/// Carries no data; only its type is used to route the reply.
	/// </summary>
	public class HeroUnequipItemServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Handles the unequip reply: once the server confirms, the item in the requested slot goes back
	/// to the inventory.
	/// </summary>
	class HeroUnequipItemServerCommand : ProtoNetCommand<Response>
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
					EquipmentItemVO item = actorModel.EquipmentSlots[request.slotIndex].EquipmentItem;
					EquipmentInventoryModel.Unequip(item, actorModel);
					CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.Dispatch(item);
					break;
				default:
					CharacterManagementCallbacks.HeroUnequipedItemFailCallback.Dispatch((int)Msg.error);
					break;
			}
		}

		/// <summary>
		/// The hero is sent by its ServerID and the item by its slot; the compensation is sent as its
		/// amount.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest(int heroServerId, int slotIndex, Currency expectedHC1Compensation)
		{
			Request request = new Request
			{
				heroId = new HeroId { id = heroServerId },
				slotIndex = slotIndex,
				expectedHc1Compensation = (int)expectedHC1Compensation.Amount
			};
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.HeroUnequipItem, request);
		}
	}
}
