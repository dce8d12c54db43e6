using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroSwapItem.Response;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	/// <summary>
	/// Handles the swap reply: the item in the requested slot goes back to the inventory and the
	/// requested inventory item takes its place.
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
					EquipmentItemVO fromHero = actorModel.EquipmentSlots[request.slotIndex].EquipmentItem;
					EquipmentInventoryModel.Unequip(fromHero, actorModel);
					EquipmentItemVO fromInventory = EquipmentInventoryModel.Equip(request.itemId, request.slotIndex, actorModel);
					CharacterManagementCallbacks.HeroSwapItemSuccessCallback.Dispatch(fromHero, fromInventory, request.slotIndex);
					break;
				default:
					CharacterManagementCallbacks.HeroSwapItemFailureCallback.Dispatch((int)Msg.error);
					break;
			}
		}

		/// <summary>
		/// The hero's ServerID is the id sent. The expected compensation's long amount is narrowed
		/// to int.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int heroServerId, int itemId, int slotIndex, Currency expectedHC1Compensation)
		{
			Request request = new Request { heroId = new HeroId { id = heroServerId, }, itemId = itemId, slotIndex = slotIndex, expectedHc1Compensation = (int)expectedHC1Compensation.Amount, };
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.HeroSwapItem, request);
		}
	}
}
