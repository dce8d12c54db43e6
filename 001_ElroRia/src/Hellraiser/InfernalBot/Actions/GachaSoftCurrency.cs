/*
 * Redeems one gacha ticket. It scans the ticket units in their stored order, sends a redeem
 * request for the first one whose cost the player can cover, and waits for the gacha success or
 * fail callback to set the result. On success it adds one to the shared GachaCount. If no ticket
 * is affordable, or there are none, it fails at once without subscribing to anything.
 */
using Core.Payment;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Gacha.Commands;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.RewardSystem.VOs;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
	[TaskDescription("Try to Gacha with soft currency"), TaskCategory("InfernalBot/Gacha")]
    public class GachaSoftCurrency : BaseInjectableAction
    {
        [Inject] public RequestRedeemGachaTicketPreServerSignal RedeemGachaTicketPreServer { get; set; }
        [Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
        [Inject] public HeroesInventoryModel HeroInventory { get; set; }
        [Inject] public CashModel CashModel { get; set; }
        
        private GachaItemModel _gachaItemModel;

        /// <summary>
        /// A shared counter of successful pulls; this task only ever increments it and never resets
        /// it.
        /// </summary>
        public SharedInt GachaCount;
        

        public override void OnAwake()
        {
            base.OnAwake();
            // Resolved once in OnAwake rather than injected, so every run of TryGacha reads the
            // same model.
            _gachaItemModel = Things.Get<GachaItemModel>();
        }

        public override void OnStart()
        {
            base.OnStart();

            currentStatus = TaskStatus.Running;
            TryGacha();
        }

        private void TryGacha()
        {
            for (int i = 0; i < _gachaItemModel.AllTicketUnits.Length; i++)
            {
                GachaItemVO itemVO = _gachaItemModel.AllTicketUnits[i];
                // With costs of 500 and 100 and 200 in cash, the first unit is skipped and the
                // second is redeemed.
                if (CashModel.HasEnough(itemVO.Cost))
                {
                    // Listeners are attached only on the path that sends a request, just before
                    // the dispatch, so a result raised during the dispatch is still caught.
                    CharacterManagementCallbacks.GachaSuccessCallback.AddListener(GachaSuccessCallback);
                    CharacterManagementCallbacks.GachaFailCallback.AddListener(GachaFailCallback);

                    RedeemGachaTicketPreServer.Dispatch(new RedeemGachaTicketVO(itemVO.Id, new Currency(0, 0)));
                    return;
                }
            }

            currentStatus = TaskStatus.Failure;
        }

        private void GachaSuccessCallback(ActorDataModel actorDataModel, int itemId)
        {
            Log(ELoggerLevel.LOG, "Success :: CollectorID = " + actorDataModel.CollectorID + " :: Star Level = " + actorDataModel.Stars);

            GachaCount.Value++;
            currentStatus = TaskStatus.Success;
        }

        private void GachaFailCallback(int pError)
        {
            Log(ELoggerLevel.ERROR, "Error = " + pError);
            currentStatus = TaskStatus.Failure;
        }

        public override void OnEnd()
        {
            base.OnEnd();

            // These removals also run when TryGacha failed without ever subscribing.
            CharacterManagementCallbacks.GachaSuccessCallback.RemoveListener(GachaSuccessCallback);
            CharacterManagementCallbacks.GachaFailCallback.RemoveListener(GachaFailCallback);
        }
    }
}
