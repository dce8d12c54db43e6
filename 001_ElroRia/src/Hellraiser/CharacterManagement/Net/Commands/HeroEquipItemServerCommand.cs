/*
 * Handles the HeroEquipItems response. On OK it fetches the item and hero named in the request,
 * equips the item into the requested slot through EquipmentInventoryModel, and dispatches the
 * item. Other codes go to the failure callback. CreateRequest sends the hero's ServerID with the
 * item id and slot index.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEquipItems.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEquipItems.Response;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
    class HeroEquipItemServerCommand : ProtoNetCommand<Response>
    {
		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		public override void Execute ()
		{
			switch (Msg.error)
			{
                case ErrorCodes.OK:
				Request request = (this.Request as Request);
				// The item VO is fetched before Equip runs, and that same reference is what the
				// success callback receives.
				EquipmentItemVO item = EquipmentInventoryModel.GetItem(request.itemId);
				ActorDataModel actorModel = HeroesInventoryModel.GetHero(request.heroId.id);
                EquipmentInventoryModel.Equip(request.itemId, request.slotIndex, actorModel);
				CharacterManagementCallbacks.HeroEquipItemSuccessCallback.Dispatch(item);
                break;
                default:
                CharacterManagementCallbacks.HeroEquipItemFailCallback.Dispatch(((int)Msg.error));
                    break;
			}
        }
        static public ISendProtoNetMessageVO CreateRequest(ActorDataModel actorDataModel, int itemId, int slotIndex)
        {
			// The hero is identified by ServerID, the same id the response handler uses to find it
			// through GetHero.
			Request request = new Request { heroId = new HeroId { id = actorDataModel.ServerID, }, itemId = itemId, slotIndex = slotIndex, };
			return new SendProtoNetMessageVO (Hellraiser.Net.Generated.Commands.HeroEquipItems,request);
		}
    }
}
