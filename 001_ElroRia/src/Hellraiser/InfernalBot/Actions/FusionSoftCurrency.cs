/*
 * Fuses two heroes of the same star tier when the fusion cost can be paid. Tiers are tried from
 * just below the maximum star rating downward. For each tier, one hero is chosen to improve and a
 * different, low-investment hero to sacrifice. The cost is looked up from balancing data, and if
 * cash allows, a fusion request is dispatched and result listeners are attached. The task stays
 * Running until a result callback sets Success or Failure, and OnEnd unsubscribes the listeners.
 */
using System;
using System.Collections.Generic;

using ElroRia.Hellraiser.Account.Models;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Actors.Common.Constants;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.BalancingData.Models;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
  [TaskCategory("InfernalBot/Fusion")]
  [TaskDescription("Try to Fusion with soft currency")]
  public class FusionSoftCurrency : BaseInjectableAction
  {
    public BotPlayerModel.SharedEHeroesSortingMethods SortingMethod;

    /// <summary>
    /// Both picks are reset at every start, so a previous run's choice never carries over.
    /// </summary>
    private ActorDataModel _upgradedHero;
    private ActorDataModel _sacrificedHero;

    [Inject]
    public BotPlayerModel BotPlayerModel { get; set; }

    [Inject]
    public HeroesInventoryModel HeroesInventoryModel { get; set; }

    [Inject]
    public DoHeroFusionPreServerSignal DoHeroFusionPreServerSignal { get; set; }

    [Inject]
    public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

    [Inject]
    public CashModel CashModel { get; set; }

    [Inject]
    public FusionsBalancingModel FusionBalancingModel { get; set; }

    public override void OnStart()
    {
      base.OnStart();

      _upgradedHero = null;
      _sacrificedHero = null;

      currentStatus = TaskStatus.Running;
      // Counts down from MAX_STAR_RATING - 1 to 1. With a maximum of 6, tiers 5, 4, 3, 2, 1 are
      // tried in that order; the maximum tier and tier 0 are never tried.
      for ( int i = ActorConst.MAX_STAR_RATING - 1; i > 0; --i )
      {
        if ( TryFusion( i ) )
        {
          return;
        }
      }

      currentStatus = TaskStatus.Failure;
    }

    private bool TryFusion( int pStars )
    {
      // No fusion is attempted while the inventory holds five heroes or fewer. This check repeats
      // for every tier.
      if ( HeroesInventoryModel.GetHeroes().Count <= 5 )
      {
        return false;
      }

      _upgradedHero = GetBestHeroToImprove( pStars );
      if ( _upgradedHero == null )
      {
        return false;
      }

      _sacrificedHero = GetBestHeroToSacrifice( pStars, _upgradedHero );
      if ( _sacrificedHero == null )
      {
        return false;
      }

      // The cost is keyed by the sacrificed hero's stars and the upgraded hero's faction. A
      // missing entry skips this tier.
      Balancing.VOs.FusionCostVO FusionCost = FusionBalancingModel.GetFusionCostVO( _sacrificedHero.Stars, _upgradedHero.FactionType );
      if ( FusionCost == null )
      {
        return false;
      }

      if ( CashModel.HasEnough( FusionCost.Cost ) )
      {
        // Listeners are attached only when a request is actually dispatched. Tiers that fail
        // earlier leave nothing to clean up.
        CharacterManagementCallbacks.FusionSuccessCallback.AddListener( FusionSuccessCallback );
        CharacterManagementCallbacks.FusionFailCallback.AddListener( FusionFailCallback );
        DoHeroFusionPreServerSignal.Dispatch( new FusionVO( _upgradedHero.ServerID, new List<int> { _sacrificedHero.ServerID }, new Hellraiser.Account.VOs.Currency( 0, 0 ) ) );
        return true;
      }
      else
      {
        Log( ELoggerLevel.LOG, $"Not enough money" );
      }

      return false;
    }

    /// <summary>
    /// Reports whether a hero with the same ServerID appears in the max-star list. That list is
    /// rebuilt on every call.
    /// </summary>
    private bool HaveMaxStarHero( ActorDataModel actorDataModel )
    {
      List<ActorDataModel> pMaxStarHeroList = this.BotPlayerModel.GetHeroesSorted( SortingMethod.Value, ActorConst.MAX_STAR_RATING );
      for ( int i = 0; i < pMaxStarHeroList.Count; i++ )
      {
        if ( pMaxStarHeroList[i].ServerID == actorDataModel.ServerID )
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Returns the first hero of the tier, in sort order, that CanUpgrade reports as upgradable and
    /// that is not in the max-star list. Returns null if none qualifies.
    /// </summary>
    public ActorDataModel GetBestHeroToImprove( int pStars )
    {
      List<ActorDataModel> pEvenStarHeroList = this.BotPlayerModel.GetHeroesSorted( SortingMethod.Value, pStars );
      for ( int i = 0; i < pEvenStarHeroList.Count; ++i )
      {
        ActorDataModel evenStarHero = pEvenStarHeroList[i];
        if ( !evenStarHero.CanUpgrade() || HaveMaxStarHero( evenStarHero ) )
        {
          continue;
        }

        return evenStarHero;
      }

      return null;
    }

    public ActorDataModel GetBestHeroToSacrifice( int pStars, ActorDataModel pExcludedActor )
    {
      List<ActorDataModel> pEvenStarHeroList = this.BotPlayerModel.GetHeroesSorted( SortingMethod.Value, pStars );
      // Removing the chosen improve target keeps a hero from being fused with itself.
      pEvenStarHeroList.Remove( pExcludedActor );

      // Scans from the end of the sorted list, the opposite end from the improve pick. A hero with
      // upgrade level 0 and level 5 qualifies; one at level 6 or with upgrade level 1 does not.
      for ( int cont = pEvenStarHeroList.Count - 1; cont >= 0; --cont )
      {
        if ( pEvenStarHeroList[cont].GetLevel( ELevelLikeThing.UPGRADE ) < 1 && pEvenStarHeroList[cont].GetLevel( ELevelLikeThing.LEVEL ) <= 5 )
        {
          return pEvenStarHeroList[cont];
        }
      }

      return null;
    }

    private void FusionFailCallback( int pErrorCode )
    {
      Log( ELoggerLevel.ERROR, $"Error :: {pErrorCode}" );
      currentStatus = TaskStatus.Failure;
    }

    private void FusionSuccessCallback( ActorDataModel newHero, ActorDataModel oldHero, int TyrannyEarned )
    {
      Log( ELoggerLevel.LOG, $"Success" );

      currentStatus = TaskStatus.Success;
    }

    public override void OnEnd()
    {
      base.OnEnd();

      CharacterManagementCallbacks.FusionSuccessCallback.RemoveListener( FusionSuccessCallback );
      CharacterManagementCallbacks.FusionFailCallback.RemoveListener( FusionFailCallback );
    }
  }
}
