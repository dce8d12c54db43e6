/*
 * Handles the HeroEvolution response. On OK it totals alliance points from the products and
 * removes the evolving hero. It unequips and removes each sacrificed hero, then adds the hero
 * returned by the server and dispatches it with the point total. Every non-OK error code goes to
 * the failure callback as an int. CreateRequest builds the request from the evolving hero's id and
 * the sacrifices' server ids.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEvolution.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroEvolution.Response;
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
	class DoEvolutionServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel{ get; set; }

		[Inject]
		public EquipmentInventoryModel EquipmentInventoryModel { get; set; }
		
		public override void Execute ()
		{
			// Only ErrorCodes.OK takes the success path; the default case catches every other
			// code.
			switch (Msg.error)
			{

				case ErrorCodes.OK:

				int allinaceCollected = 0;

				if (Msg.obtainedProducts != null)
				{
					for (int i = 0; i < Msg.obtainedProducts.obtainedProducts.Count; i++)
					{
						if (Msg.obtainedProducts.obtainedProducts[i].isAlliancePoints)
						{
							allinaceCollected += Msg.obtainedProducts.obtainedProducts[i].amount;
						}
					}
				}

				// The evolving hero is removed by id, and Msg.hero is parsed in below. The
				// inventory therefore ends up holding the server's evolved version instead of the
				// old entry.
				HeroesInventoryModel.RemoveHero((Request as Request).toEvolute1.id);
				// For each sacrifice, the hero is looked up and unequipped before removal, because
				// it can no longer be fetched once RemoveHero runs.
				foreach (HeroId sacrificeId in (this.Request as Request).toSacrifice)
				{
					ActorDataModel consumedHero = HeroesInventoryModel.GetHero(sacrificeId.id);
					EquipmentInventoryModel.UnequipAll(consumedHero);
					HeroesInventoryModel.RemoveHero(sacrificeId.id);
				}
				// This is parsed after all removals, so the new hero is added to an inventory that
				// no longer holds the consumed heroes.
				ActorDataModel heroObtained = HeroesInventoryModel.ParseAndAdd(Msg.hero);





				CharacterManagementCallbacks.EvolutionSuccessCallback.Dispatch(heroObtained,allinaceCollected);
			break;
			default:
				CharacterManagementCallbacks.EvolutionFailCallback.Dispatch(((int)Msg.error));
					break;
			}
		}

        /// <summary>
        /// Sacrifices are sent by ServerID in list order; sacrifices with ids 7 and 9 produce
        /// toSacrifice [7, 9]. An empty list sends no sacrifices.
        /// </summary>
        static public ISendProtoNetMessageVO CreateRequest(int evolve1, List<ActorDataModel> pSacrifices, Currency expectedHc1Compensation)
        {
			Request request =  new Request { toEvolute1 = new HeroId { id = evolve1}, expectedHc1Compensation = (int)expectedHc1Compensation.Amount};
			for(int i = 0; i < pSacrifices.Count; i++)
			{
  				request.toSacrifice.Add(new HeroId { id = pSacrifices[i].ServerID});
			}

			return new SendProtoNetMessageVO (Hellraiser.Net.Generated.Commands.HeroEvolution,request);
		}
	}
}
