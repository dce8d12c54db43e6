/*
 * Handles the server's answer to collecting a finished chaos merge. When the response is OK, it
 * totals alliance points from the obtained products, adds any obtained hero to the inventory,
 * drops the pending merge entry named in the request and dispatches success. Any other error code
 * is dispatched as an int to the failure callback. CreateRequest builds the request sent under the
 * CollectDoneHero identifier.
 */
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.HeroManagement.CollectDoneHero;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	class CollectChaosMergeServerCommand : ProtoNetCommand<Response>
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

				int allinaceCollected = 0;
				// This stays null when no product carries a hero. When several products do, the
				// last one parsed is the one reported.
				ActorDataModel heroObtained = null;

				if (Msg.obtainedProducts != null)
				{
					for (int i = 0; i < Msg.obtainedProducts.obtainedProducts.Count; i++)
					{
						if (Msg.obtainedProducts.obtainedProducts[i].isAlliancePoints)
						{
							// Points add up across products; two alliance-point products of 5 and
							// 10 give 15.
							allinaceCollected += Msg.obtainedProducts.obtainedProducts[i].amount;
						}
						
						if(Msg.obtainedProducts.obtainedProducts[i].hero != null)
						{
							heroObtained = HeroesInventoryModel.ParseAndAdd(Msg.obtainedProducts.obtainedProducts[i].hero);
						}
					}
				}

				// The pending entry is keyed by the id sent in the request, which is the
				// chaosModelid given to CreateRequest.
				HeroesInventoryModel.RemovePendingChaosMergeHero((Request as Request).id);


				CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.Dispatch(heroObtained,allinaceCollected);
			}
			else
			{
				CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.Dispatch(((int)Msg.error));
			}
		}


		/// <summary>
		/// ExpectedHc1Compensation is passed through unchanged as the request's
		/// expectedHc1Compensation field.
		/// </summary>
		static public ISendProtoNetMessageVO CreateRequest(int chaosModelid,int ExpectedHc1Compensation)
		{
			Request request = new Request { id = chaosModelid,expectedHc1Compensation = ExpectedHc1Compensation};
			return new SendProtoNetMessageVO (Hellraiser.Net.Generated.Commands.CollectDoneHero,request);
		}
	}
}
