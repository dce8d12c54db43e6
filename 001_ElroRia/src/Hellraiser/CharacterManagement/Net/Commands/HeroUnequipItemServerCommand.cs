using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroUnequipItem.Response;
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
	public class HeroUnequipItemServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Handles the unequip reply by taking the item out of the requested slot of the local hero.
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
					// The change is applied only after the server confirms it.
					EquipmentInventoryModel.Unequip(item, actorModel);
					CharacterManagementCallbacks.HeroUnequipedItemSuccessCallback.Dispatch(item);
					break;
				default:
					CharacterManagementCallbacks.HeroUnequipedItemFailCallback.Dispatch((int)Msg.error);
					break;
			}
		}

		/// <summary>
		/// The hero's ServerID is the id sent. The expected compensation's long amount is narrowed
		/// to int.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int heroServerId, int slotIndex, Currency expectedHC1Compensation)
		{
			Request request = new Request { heroId = new HeroId { id = heroServerId, }, slotIndex = slotIndex, expectedHc1Compensation = (int)expectedHC1Compensation.Amount, };
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.HeroUnequipItem, request);
		}
	}
}
