/*
 * Handles the HeroCombination response. On OK it records the pending chaos merge hero taken from
 * the obtained products, then unequips and removes both heroes named in the request. It then
 * dispatches success with the pending data, which is null when no product carried a pending hero.
 * Any other error is dispatched as an int to the failure callback.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroCombination.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroCombination.Response;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	class DoChaosMergeServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel{ get; set; }

		[Inject]
		public EquipmentInventoryModel EquipmentInventoryModel { get; set; }
		
		public override void Execute ()
		{
			if (Msg.error == ErrorCodes.OK)
			{

				// When several products carry a pendingHero, the last one parsed is the value
				// dispatched.
				ChaosMergeDataModel chaosData = null;

				if (Msg.obtainedProducts != null)
				{
					for (int i = 0; i < Msg.obtainedProducts.obtainedProducts.Count; i++)
					{
						if(Msg.obtainedProducts.obtainedProducts[i].pendingHero != null)
							chaosData = HeroesInventoryModel.ParseAndAddPendingChaosMergeHero(Msg.obtainedProducts.obtainedProducts[i].pendingHero);
					}
				}

				// Each consumed hero is fetched and unequipped while it is still in the inventory,
				// and only then removed. Reversing these steps would make GetHero run after the
				// hero is gone.
				ActorDataModel consumedHero1 = HeroesInventoryModel.GetHero((Request as Request).toCombine1.id);
				EquipmentInventoryModel.UnequipAll(consumedHero1);
				HeroesInventoryModel.RemoveHero((Request as Request).toCombine1.id);
				ActorDataModel consumedHero2 = HeroesInventoryModel.GetHero((Request as Request).toCombine2.id);
				EquipmentInventoryModel.UnequipAll(consumedHero2);
				HeroesInventoryModel.RemoveHero((Request as Request).toCombine2.id);
				

				CharacterManagementCallbacks.ChaosMergeSuccessCallback.Dispatch(chaosData);
			}
			else
			{
				CharacterManagementCallbacks.ChaosMergeFailCallback.Dispatch(((int)Msg.error));
			}
		}


		/// <summary>
		/// The (int) cast truncates any fraction in the Currency Amount toward zero before it is
		/// sent.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int combine1,int combine2,Currency ExpectedHc1Compensation)
		{
			Request request = new Request { toCombine1 = new HeroId { id = combine1 } ,toCombine2 = new HeroId { id = combine2 } ,expectedHc1Compensation = (int)ExpectedHc1Compensation.Amount};
			return new SendProtoNetMessageVO (Hellraiser.Net.Generated.Commands.HeroCombination,request);
		}
	}
}
