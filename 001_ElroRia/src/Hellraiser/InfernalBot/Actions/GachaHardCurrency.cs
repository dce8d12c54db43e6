/*
 * Redeems one gacha ticket. OnAwake resolves the gacha item model once through Things.Get. Each
 * start then subscribes to the gacha result callbacks and sends a redeem request for the first
 * ticket unit. Success increments the shared GachaCount and failure fails the task. OnEnd
 * unsubscribes both callbacks.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Gacha.Commands;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.General.Enums;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskCategory("InfernalBot/Gacha")]
  [TaskDescription("Try to Gacha with hard currency")]
  public class GachaHardCurrency : BaseInjectableAction
  {
    [Inject]
    public RequestRedeemGachaTicketPreServerSignal RedeemGachaTicketPreServer { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    [Inject]
    public HeroesInventoryModel HeroInventory { get; set; }

    [Inject]
    public CashModel CashModel { get; set; }

    /// <summary>
    /// Shared across the behaviour tree and never reset here, so it keeps counting successes over
    /// repeated runs.
    /// </summary>
    public SharedInt GachaCount;

    private GachaItemModel _gachaItemModel;

    public override void OnAwake()
    {
      base.OnAwake();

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
      // Always uses the first ticket unit, so this requires at least one entry in AllTicketUnits.
      GachaItemVO item = _gachaItemModel.AllTicketUnits[0];

      CharacterManagementCallbacks.GachaSuccessCallback.AddListener( GachaSuccessCallback );
      CharacterManagementCallbacks.GachaFailCallback.AddListener( GachaFailCallback );
      // The request is sent without any local currency or ticket check; only the server's callback
      // decides the result.
      RedeemGachaTicketPreServer.Dispatch( new RedeemGachaTicketVO( item.Id, new Currency( 0, 0 ) ) );
    }

    private void GachaSuccessCallback( ActorDataModel actorDataModel, int itemId )
    {
      Log( ELoggerLevel.LOG, $"Success :: CollectorID = {actorDataModel.CollectorID} :: Star Level = {actorDataModel.Stars}" );
      GachaCount.Value++;

      currentStatus = TaskStatus.Success;
    }

    private void GachaFailCallback( int pError )
    {
      Log( ELoggerLevel.ERROR, $"Error = {pError}" );

      currentStatus = TaskStatus.Failure;
    }

    public override void OnEnd()
    {
      base.OnEnd();

      CharacterManagementCallbacks.GachaSuccessCallback.RemoveListener( GachaSuccessCallback );
      CharacterManagementCallbacks.GachaFailCallback.RemoveListener( GachaFailCallback );
    }
  }
}
