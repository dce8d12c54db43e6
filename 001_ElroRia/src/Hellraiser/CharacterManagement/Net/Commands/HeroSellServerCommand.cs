/*
 * Handles the SellHero response. On OK it removes equipment from every requested hero still in the
 * inventory, removes those heroes and dispatches success. Three specific error codes go to the
 * failure callback. Any other code is only logged, and no callback fires.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.SellHero.Request;
using ElroRia.Hellraiser.Net.Generated;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.SellHero.Response;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	class HeroSellServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CharacterManagementCallbacks
		CharacterManagementCallbacks {
			get;
			set;
		}

		[Inject]
		public HeroesInventoryModel
		HeroesInventoryModel {
			get;
			set;
		}

		[Inject]
		public EquipmentInventoryModel
		EquipmentModel {
			get;
			set;
		}

		public override void Execute ()
		{
			switch (Msg.error) {
				case ErrorCodes.OK:
					Request request = Request as Request;
					// Ids are processed in request order, and an empty heroIds list leads straight
					// to the success dispatch.
					for (int i = 0; i < request.heroIds.Count; i++) {
						var hero = HeroesInventoryModel.GetHero (request.heroIds [i].id);
						// Ids with no matching hero are skipped, so a hero that is already gone
						// does not stop the rest of the sale.
						if (hero == null) {
							continue;
						}
						// RemoveAll is called before RemoveHero so the equipment is handled while
						// the hero is still in the inventory.
						EquipmentModel.RemoveAll (hero);
						HeroesInventoryModel.RemoveHero (request.heroIds [i].id);
					}
					CharacterManagementCallbacks.SellHeroSuccessCallback.Dispatch ();
					break;
				case ErrorCodes.INVALID_HERO_ID:
				case ErrorCodes.NOT_ENOUGH_ALLIANCE_POINTS:
				case ErrorCodes.ALLIANCE_POINTS_REACHED_MAX:
					CharacterManagementCallbacks.SellHeroFailureCallback.Dispatch (((int)Msg.error));
					break;
				// Unlisted error codes reach neither callback, so listeners get no result for
				// them.
				default:
					LoggerUtil.LogError (LoggerTags.Net, "Error occurs on Unequip Item: " + Msg.error);
					break;
			}
		}

		/// <summary>
		/// Each array entry becomes one HeroId; an empty array sends a request with no ids.
		/// </summary>
		public static ISendProtoNetMessageVO CreateRequest (int[] heroIds)
		{
            Request request = new Request();
            for (int i = 0; i < heroIds.Length; i++)
            {
                request.heroIds.Add(new HeroId { id = heroIds[i] });
            }

			return new SendProtoNetMessageVO (Hellraiser.Net.Generated.Commands.SellHero, request);
		}
	}
}
