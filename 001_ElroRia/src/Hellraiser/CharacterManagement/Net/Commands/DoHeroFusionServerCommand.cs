/*
 * Handles the HeroFusion response. On OK it snapshots the target hero and collects the sacrificed
 * heroes. UpdateHeroes then removes the sacrifices and rebuilds the target from a blueprint of the
 * server hero while keeping its equipment. Afterwards the upgraded hero is read back from the
 * inventory, alliance points are totaled, and the before and after heroes are dispatched with the
 * total. Non-OK codes go to the failure callback.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.ProtobufNet.Commands;
using Request = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroFusion.Request;
using Response = ElroRia.Hellraiser.Net.Generated.HeroManagement.HeroFusion.Response;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Equipment;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	class DoHeroFusionServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public HeroesInventoryModel HeroesInventoryModel{ get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		[Inject]
		public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

		[Inject]
		public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

		public override void Execute ()
		{
			if (Msg.error == ErrorCodes.OK)
			{
				// The clone is taken before UpdateHeroes changes the inventory, so the callback
				// receives the hero as it was before fusion.
				ActorDataModel preFusionTarget = HeroesInventoryModel.GetHero((this.Request as Request).toFuse.id).Clone();
				List<HeroId> heroesToSacrifice = (Request as Request).toSacrifice;
				List<ActorDataModel> consumedHeroes = new List<ActorDataModel>();
				for (int i = 0; i < heroesToSacrifice.Count; i++)
				{
					// Sacrificed heroes are gathered here while they are still in the inventory,
					// because UpdateHeroes removes them by ServerID.
					consumedHeroes.Add(HeroesInventoryModel.GetHero(heroesToSacrifice[i].id));
				}

				UpdateHeroes(consumedHeroes, Msg.hero);

				// This is read back after UpgradeHero, so it is the inventory's post-fusion entry
				// looked up by the id the server returned.
				ActorDataModel heroObtained = HeroesInventoryModel.GetHero(Msg.hero.id.id);

				int amount = 0;
				if(Msg.obtainedProducts != null)
				{
					for(int i = 0; i <  Msg.obtainedProducts.obtainedProducts.Count; i++)
					{
						// For example, products with alliance amounts 3 and 4 plus one other
						// product give an amount of 7.
						if(Msg.obtainedProducts.obtainedProducts[i].isAlliancePoints) amount += Msg.obtainedProducts.obtainedProducts[i].amount;
					}
				}

				CharacterManagementCallbacks.FusionSuccessCallback.Dispatch(preFusionTarget,heroObtained,amount);
			}
			else
			{
				CharacterManagementCallbacks.FusionFailCallback.Dispatch (((int)Msg.error));
			}
		}
		/// <summary>
		/// Takes plain int ids, unlike evolution's CreateRequest, which reads ServerID from models.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int heroToFuse, List<int> heroesToSacrifice, Currency expectedHc1Compensation)
		{
			Request request = new Request { toFuse = new HeroId { id = heroToFuse}, expectedHc1Compensation = (int)expectedHc1Compensation.Amount };
			for(int i = 0; i < heroesToSacrifice.Count; i++)
			{
				int id = heroesToSacrifice[i];
				request.toSacrifice.Add(new HeroId { id = id });
			}
			return new SendProtoNetMessageVO ( Hellraiser.Net.Generated.Commands.HeroFusion, request);
		}

		/// <summary>
		/// Removes each sacrifice after unequipping it. It then builds a fresh hero from the
		/// balancing blueprint of the server hero and copies over the target's equipment slots.
		/// Finally it hands that hero to UpgradeHero, which depends on Request already being set.
		/// </summary>
		private void UpdateHeroes(List< ActorDataModel > sacrificedHeroes, Hero serverCombatHero)
		{
			for (int i = 0; i < sacrificedHeroes.Count; i++)
			{
				EquipmentInventoryModel.UnequipAll(sacrificedHeroes[i]);
				HeroesInventoryModel.RemoveHero(sacrificedHeroes[i].ServerID);
			}

			ActorDataModel hero = ActorsBalancingModel.GetBlueprint(serverCombatHero);

			// At this point the inventory still holds the pre-fusion target, whose slots are the
			// ones copied below.
			ActorDataModel heroTemp = HeroesInventoryModel.GetHero((Request as Request).toFuse.id);

			for (int i = 0; i < heroTemp.EquipmentSlots.Count; i++)
			{
				EquipmentSlotVO eqSlotVO = heroTemp.EquipmentSlots[i].Clone();
				// The item is assigned from the old slot after cloning, so the new slot points at
				// the same EquipmentItem object the target had.
				eqSlotVO.EquipmentItem = heroTemp.EquipmentSlots[i].EquipmentItem;
				// Slots are appended, so any slots the blueprint already holds come before the
				// copied ones.
				hero.EquipmentSlots.Add(eqSlotVO);
			}

			HeroesInventoryModel.UpgradeHero(hero);
		}
	}
}
