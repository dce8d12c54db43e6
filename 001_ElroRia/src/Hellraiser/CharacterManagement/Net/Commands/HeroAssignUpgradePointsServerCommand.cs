/*
 * Handles the AssignUpgradePoints response. On OK it looks up the hero named in the request and
 * dispatches it to the success callback without changing the model. Any other error is dispatched
 * as an int to the failure callback. CreateRequest packs the four stat values, the hero id and the
 * cost into the request.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.AssignUpgradePoints.Request;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.Generated.HeroManagement.AssignUpgradePoints;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
    class HeroAssignUpgradePointsServerCommand : ProtoNetCommand<Response>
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
				Request request = Request as Request;
				// The hero is fetched as it currently stands in the inventory; this command
				// applies no stat changes itself.
				ActorDataModel hero = HeroesInventoryModel.GetHero(request.heroId);
				CharacterManagementCallbacks.HeroUpgradePointsAssignedSuccessCallback.Dispatch(hero);
				break;
			default:
				CharacterManagementCallbacks.HeroUpgradePointsAssignedFailureCallback.Dispatch (((int)Msg.error));
				break;
			}
		}

		/// <summary>
		/// Parameters are taken in the order hp, attack, defense, initiative, and each is assigned
		/// to the request field of the same name. hc1Cost becomes expectedHc1Compensation.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int heroId, int hp, int attack, int defense, int initiative, int hc1Cost)
		{
			Request request =  new Request { heroId = heroId, attack = attack, defense = defense, hp = hp, initiative = initiative, expectedHc1Compensation = hc1Cost };
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.AssignUpgradePoints, request);
		}
	}
}
