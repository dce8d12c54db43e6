/*
 * Drives the character list of the character management dialog. It fills a pooled icon list with
 * hero and chaos-merge entries, filters and sorts them, and runs the sell flow and the chaos-merge
 * skip flow. Initialize must run first: it stores the injected models, binds the sort toggles and
 * filter widgets, and subscribes to the add and remove callbacks that keep the list in step with
 * the inventory. Destroy undoes those subscriptions. The base list calls the overrides here to
 * pick a pool per data type, create and inject icons, test filters and choose a sort comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.Helpers.Utils;
using UnityEngine;
using UnityEngine.Events;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
	/// <summary>
	/// Holds two kinds of entries side by side: CharacterIconWidget for ActorDataModel data and
	/// ChaosMergeIconWidget for ChaosMergeDataModel data. Most methods branch on that type.
	/// </summary>
	public class MainCharacterListWidget : MainBaseListWidget
	{
		/// <summary>
		/// Extra predicate over an entry's model. CheckFilters passes it the chaos-merge icon's
		/// data or the character icon's ActorDataModel, and a false result hides the entry.
		/// </summary>
		public delegate bool FilterExtensionFunction( object model );

		[SerializeField] private ActorClassFilterWidget ActorClassFilterWidget;

		[SerializeField] private ActorFamilyFilterWidget ActorFamilyFilterWidget;

		private UIToggle _toggleElementals;

		private UIToggle _toggleStars;

		private UIToggle _toggleLevel;

		/// <summary>
		/// One reuse pool per cell type. GetPooledList indexes it directly, so both keys must exist
		/// before the base list asks for a pool.
		/// </summary>
		private Dictionary<CharacterCellTypes, List<IListable>> _pooledIcons;

		protected IconFactory _iconFactory;

		/// <summary>
		/// Receives the clicked hero's model together with its widget. It stays null until
		/// Initialize sets it.
		/// </summary>
		private Action<ActorDataModel, CharacterIconWidget> IconClickCallback;

		private CharacterManagementCallbacks CharacterManagementCallbacks;

		private HeroSellPreServerSignal HeroSellPreServerSignal;

		private HeroesInventoryModel HeroesInventoryModel;

		private UIManager UIManager;

		private CashModel CashModel;

		private ConstantBalancingModel ConstantBalancingModel;

		private FusionsBalancingModel FusionsBalancingModel;

		private SendProtoNetMessageSignal SendProtoNetMessageSignal;

		/// <summary>
		/// Optional extra filter. While it is null, characters are judged only by the class and
		/// family filters and chaos-merge entries always pass.
		/// </summary>
		private FilterExtensionFunction _filterExtensionFunction;

		/// <summary>
		/// Invoked with the new state whenever the elementals toggle changes, except during
		/// ToggleOffElementals.
		/// </summary>
		public Action<bool> OnElementalsToggledListener;

		/// <summary>
		/// Must be called before the list is used, because every other member relies on the
		/// dependencies and toggles set here.
		/// </summary>
		public void Initialize( Action<ActorDataModel, CharacterIconWidget> pIconClickCallback,
			HeroSellPreServerSignal pHeroSellPreServerSignal, CharacterManagementCallbacks pCharacterManagementCallbacks,
			HeroesInventoryModel pHeroesInventoryModel, UIManager pUiManager, CashModel pCashModel,
			ConstantBalancingModel pConstantBalancingModel, FusionsBalancingModel pFusionsBalancingModel,
			SendProtoNetMessageSignal pSendProtoNetMessageSignal )
		{
			// Base setup runs before the pools, toggles and subscriptions below are created.
			Initialize();

			_pooledIcons = new Dictionary<CharacterCellTypes, List<IListable>>();
			_pooledIcons[CharacterCellTypes.Character] = new List<IListable>();
			_pooledIcons[CharacterCellTypes.ChaosMerge] = new List<IListable>();

			IconClickCallback = pIconClickCallback;

			HeroSellPreServerSignal = pHeroSellPreServerSignal;
			CharacterManagementCallbacks = pCharacterManagementCallbacks;
			HeroesInventoryModel = pHeroesInventoryModel;
			UIManager = pUiManager;
			CashModel = pCashModel;
			ConstantBalancingModel = pConstantBalancingModel;
			FusionsBalancingModel = pFusionsBalancingModel;
			SendProtoNetMessageSignal = pSendProtoNetMessageSignal;

			// The icon factory is resolved here, not injected, and CreatePooledItem uses it to
			// build new icons.
			_iconFactory = Things.Get<IconFactory>();

			_toggleStars = GetToggleByContainerName( "StarsToggle" );
			_toggleStars.text = global::Core.Localization.Localize.Text( "character_list_sort_by_stars" );
			_toggleStars.onValueChanged.AddListener( OnChangeStarsSorting );

			_toggleLevel = GetToggleByContainerName( "LevelToggle" );
			_toggleLevel.text = global::Core.Localization.Localize.Text( "character_list_sort_by_level" );
			_toggleLevel.onValueChanged.AddListener( OnChangeLevelSorting );

			_toggleElementals = GetToggleByContainerName( "ElementalsToggle" );
			// The elementals toggle starts hidden. SetElementalsToggleVisible or a collapse
			// through SetExpanded shows it later.
			_toggleElementals.transform.parent.gameObject.SetActive( false );
			_toggleElementals.onValueChanged.AddListener( OnElementalsToggleChanged );

			// Any change to the class or family filter re-runs filtering through the same
			// OnFilterChanged handler.
			ActorClassFilterWidget.Initialize();
			ActorClassFilterWidget.AddFilterChangedListener( OnFilterChanged );

			ActorFamilyFilterWidget.Initialize();
			ActorFamilyFilterWidget.AddFilterChangedListener( OnFilterChanged );

			// These four subscriptions make inventory changes appear in the list as they happen.
			// Destroy removes them.
			CharacterManagementCallbacks.OnHeroAddedCallback.AddListener( HandleOnHeroAdded );
			CharacterManagementCallbacks.OnHeroRemovedCallback.AddListener( HandleOnHeroRemoved );
			CharacterManagementCallbacks.OnChaosMergeDataModelAddedCallback.AddListener( HandleChaosMergeHeroAdded );
			CharacterManagementCallbacks.OnChaosMergeDataModelRemovedCallback.AddListener( HandleChaosMergeHeroRemoved );
		}

		/// <summary>
		/// Each unsubscription is null-guarded, so Destroy also works on an instance whose
		/// Initialize never ran or failed partway.
		/// </summary>
		public override void Destroy()
		{
			if ( _toggleElementals != null )
			{
				_toggleElementals.onValueChanged.RemoveListener( OnElementalsToggleChanged );
			}

			if ( _toggleStars != null )
			{
				_toggleStars.onValueChanged.RemoveListener( OnChangeStarsSorting );
			}

			if ( _toggleLevel != null )
			{
				_toggleLevel.onValueChanged.RemoveListener( OnChangeLevelSorting );
			}

			if ( ActorClassFilterWidget != null )
			{
				ActorClassFilterWidget.AddFilterChangedListener( null );
			}

			if ( ActorFamilyFilterWidget != null )
			{
				ActorFamilyFilterWidget.AddFilterChangedListener( null );
			}

			if ( CharacterManagementCallbacks != null )
			{
				CharacterManagementCallbacks.OnHeroAddedCallback.RemoveListener( HandleOnHeroAdded );
				CharacterManagementCallbacks.OnHeroRemovedCallback.RemoveListener( HandleOnHeroRemoved );
				CharacterManagementCallbacks.OnChaosMergeDataModelAddedCallback.RemoveListener( HandleChaosMergeHeroAdded );
				CharacterManagementCallbacks.OnChaosMergeDataModelRemovedCallback.RemoveListener( HandleChaosMergeHeroRemoved );
			}

			base.Destroy();
		}

		/// <summary>
		/// Treats every clicked entry as a hero: the listable's data is cast to ActorDataModel and
		/// the listable itself to CharacterIconWidget.
		/// </summary>
		protected override void HandleClickCallback( IListable listable )
		{
			if ( IconClickCallback != null )
			{
				IconClickCallback( ( ActorDataModel ) listable.data, ( CharacterIconWidget ) listable );
			}
		}

		/// <summary>
		/// After the base list adds the icon, the icon gets the dependencies that match its data
		/// type.
		/// </summary>
		protected override IListable AddSingleEntry( object dataModel )
		{
			var widget = base.AddSingleEntry( dataModel );

			if ( dataModel is ChaosMergeDataModel )
			{
				var castedIcon = widget as ChaosMergeIconWidget;

				// Chaos-merge icons get the parent's RectTransform, and their skip button is
				// routed to OnSkipChaosMergeConfirmed.
				castedIcon.SetInjections( transform.parent.GetComponent<RectTransform>() );
				castedIcon.AddButtonClickCallback( OnSkipChaosMergeConfirmed );
			}
			else if ( dataModel is ActorDataModel )
			{
				var castedIcon = widget as CharacterIconWidget;
				castedIcon.SetInjections( FusionsBalancingModel );
			}

			return widget;
		}

		/// <summary>
		/// Any model that is not an ActorDataModel goes to the chaos-merge pool.
		/// </summary>
		protected override List<IListable> GetPooledList( object dataModel )
		{
			List<IListable> pooledList;
			if ( dataModel is ActorDataModel )
			{
				pooledList = _pooledIcons[CharacterCellTypes.Character];
			}
			else
			{
				pooledList = _pooledIcons[CharacterCellTypes.ChaosMerge];
			}

			return pooledList;
		}

		/// <summary>
		/// Only the two known model types produce an icon.
		/// </summary>
		protected override IListable CreatePooledItem( object dataModel )
		{
			if ( dataModel is ActorDataModel )
			{
				var newCharacterIcon = _iconFactory.CreateCharacterIcon();
				return newCharacterIcon;
			}

			if ( dataModel is ChaosMergeDataModel )
			{
				var newCharacterIcon = _iconFactory.CreateChaosMergeIcon();
				return newCharacterIcon;
			}

			// Returns null for any other model type.
			return null;
		}

		/// <summary>
		/// Expanding the list hides the elementals toggle row and collapsing shows it, whatever
		/// SetElementalsToggleVisible set earlier.
		/// </summary>
		protected override void SetExpanded( bool expand )
		{
			base.SetExpanded( expand );
			_toggleElementals.transform.parent.gameObject.SetActive( !expand );
		}

		/// <summary>
		/// Receives icon widgets, not models. Chaos-merge icons are checked only against the
		/// extension function. Characters must pass the extension (when set), then the class
		/// filter, then the family filter, stopping at the first false.
		/// </summary>
		protected override bool CheckFilters( object data )
		{
			var characterIcon = data as CharacterIconWidget;
			var chaosMergeIcon = data as ChaosMergeIconWidget;

			if ( chaosMergeIcon != null )
			{
				// Chaos Merge Stuff.
				if ( _filterExtensionFunction != null )
					return _filterExtensionFunction( chaosMergeIcon.data );
			}
			else
			{
				// Character Stuff
				if ( _filterExtensionFunction != null )
					return _filterExtensionFunction( characterIcon.ActorDataModel )
					       && ActorClassFilterWidget.Filter( characterIcon.ActorDataModel.ClassType )
					       && ActorFamilyFilterWidget.Filter( characterIcon.ActorDataModel.FactionType );

				return ActorClassFilterWidget.Filter( characterIcon.ActorDataModel.ClassType )
				       && ActorFamilyFilterWidget.Filter( characterIcon.ActorDataModel.FactionType );
			}

			// A chaos-merge icon with no extension function set is always shown.
			return true;
		}

		/// <summary>
		/// Re-filters at once so the new predicate applies to the current list. Passing null
		/// removes the extra filter.
		/// </summary>
		public void SetFilterExtensionFunction( FilterExtensionFunction extension )
		{
			_filterExtensionFunction = extension;
			OnFilterChanged();
		}

		private void OnChangeStarsSorting( bool isOn )
		{
			// Rotates the toggle's arrow image 180 degrees when the toggle is on, then re-sorts.
			_toggleStars.image.transform.localEulerAngles = isOn ? new Vector3( 0, 0, 180f ) : Vector3.zero;

			UpdateSorting();
		}

		private void OnChangeLevelSorting( bool isOn )
		{
			_toggleLevel.image.transform.localEulerAngles = isOn ? new Vector3( 0, 0, 180f ) : Vector3.zero;

			UpdateSorting();
		}

		/// <summary>
		/// Maps the two toggles to four comparers. For example, level on with stars off selects
		/// SortLowerStarHigherLevel, and both off selects SortLowerStarLowerLevel.
		/// </summary>
		public override void ChooseSort()
		{
			if ( _toggleLevel.isOn && _toggleStars.isOn )
			{
				currentSort = ActorSortingHelpers.SortHigherStarHigherLevel;
			}
			else if ( _toggleLevel.isOn && _toggleStars.isOn == false )
			{
				currentSort = ActorSortingHelpers.SortLowerStarHigherLevel;
			}
			else if ( _toggleLevel.isOn == false && _toggleStars.isOn )
			{
				currentSort = ActorSortingHelpers.SortHigherStarLowerLevel;
			}
			else
			{
				currentSort = ActorSortingHelpers.SortLowerStarLowerLevel;
			}
		}

		/// <summary>
		/// Detaches the listener while clearing the toggle, so this programmatic change does not
		/// reach OnElementalsToggledListener.
		/// </summary>
		public void ToggleOffElementals()
		{
			_toggleElementals.onValueChanged.RemoveListener( OnElementalsToggleChanged );
			_toggleElementals.isOn = false;
			_toggleElementals.onValueChanged.AddListener( OnElementalsToggleChanged );
		}

		public void SetElementalsToggleVisible( bool visible )
		{
			_toggleElementals.transform.parent.gameObject.SetActive( visible );
		}

		/// <summary>
		/// Forwards only if a listener is assigned.
		/// </summary>
		private void OnElementalsToggleChanged( bool isOn )
		{
			if ( OnElementalsToggledListener != null )
			{
				OnElementalsToggledListener( isOn );
			}
		}

		// Selling characters ======================================================================================

		protected override void HandleSellConfirmed()
		{
			// Counts the selected heroes, by ServerID, that are in any formation. If at least one
			// is, a warning must be confirmed before the price popup. For example, selecting three
			// heroes with one in a formation shows the single-hero warning text.
			var selectedCharacters = SelectedData;

			var inFormationCount = 0;
			for ( var i = 0; i < selectedCharacters.Count; i++ )
			{
				int serverId = ( ( ActorDataModel ) selectedCharacters[i] ).ServerID;
				if ( HeroesInventoryModel.IsInAnyFormation( serverId ) )
				{
					inFormationCount++;
				}
			}

			if ( inFormationCount > 0 )
			{
				var title = "character_sell_warning_inFormation_title";
				var description = "character_sell_warning_inFormation_description";

				if ( inFormationCount > 1 )
				{
					title = "character_sell_multiple_warning_inFormation_title";
					description = "character_sell_warning_multiple_inFormation_description";
				}

				// Confirming the warning continues to ConfirmSell. Cancelling runs an empty action
				// and leaves the selection unchanged.
				UIManager.Show( UiElementNames.ERROR_POPUP,
					new ErrorPopupVO( title, description, ConfirmSell, () => { } ) );
			}
			else
			{
				ConfirmSell();
			}
		}

		/// <summary>
		/// Shows the sell total for the current selection before anything is sent. The actual sale
		/// happens only in SellHeroes, if the user confirms this popup.
		/// </summary>
		private void ConfirmSell()
		{
			// The total is each hero's own sell price plus the relic sell price of every equipped
			// item in its slots. For example, one hero worth 100 with two relics worth 20 each
			// gives 140.
			var receiveAmount = 0;

			var selectedCharacters = SelectedData;
			for ( var i = 0; i < selectedCharacters.Count; i++ )
			{
				var dataModels = ( ActorDataModel ) selectedCharacters[i];

				receiveAmount += CalculateCharacterSellPrice( dataModels );

				// Empty slots have no EquipmentItem and add nothing.
				for ( var j = 0; j < dataModels.EquipmentSlots.Count; j++ )
				{
					if ( dataModels.EquipmentSlots[j].EquipmentItem != null )
					{
						receiveAmount += CashModel.GetRelicSellPrice( dataModels.EquipmentSlots[j].EquipmentItem.Stars );
					}
				}
			}

			// Builds an inline sprite tag followed by the total, which the popup shows as its
			// amount text.
			string spriteName = CurrencyHelper.GetInlineIconName( 1 );
			string hc1String = string.Format( " <size=70><sprite name={0}></size> {1}", spriteName, receiveAmount );

			var title = "character_sell_popup_title";
			var description = "character_sell_popup_description";

			// Plural title and description keys are used when more than one hero is selected, and
			// {X} in the description is replaced by the selection count.
			if ( selectedCharacters.Count > 1 )
			{
				title = "character_sell_multiple_popup_title";
				description = "character_sell_multiple_popup_description";
			}

			UIManager.Show( UiElementNames.GENERIC_POPUP,
				new GenericPopupVO(
					global::Core.Localization.Localize.Text( title ),
					global::Core.Localization.Localize.Text( description, new Hashtable
					{
						{ "{X}", selectedCharacters.Count }
					} ),
					SellHeroes, () => { },
					hc1String,
					string.Empty ) );
		}

		/// <summary>
		/// Reads SelectedData again at confirmation time and sends the ServerIDs in selection
		/// order, then leaves sell mode.
		/// </summary>
		private void SellHeroes()
		{
			var selectedCharacters = SelectedData;

			int[] charactersIds = new int[selectedCharacters.Count];

			for ( int i = 0; i < selectedCharacters.Count; i++ )
			{
				var serverId = ( ( ActorDataModel ) selectedCharacters[i] ).ServerID;
				charactersIds[i] = serverId;
			}

			HeroSellPreServerSignal.Dispatch( charactersIds );

			ExitSellMode();
		}

		/// <summary>
		/// Finds the first character icon whose HeroID matches and clicks it through OnIconClicked,
		/// as if the user had tapped it. Returns null without selecting anything when there is no
		/// match.
		/// </summary>
		public IListable SelectByActorID( int id )
		{
			for ( int i = 0; i < _iconsList.Count; i++ )
			{
				var cIw = _iconsList[i] as CharacterIconWidget;
				if ( cIw != null && cIw.HeroID == id )
				{
					OnIconClicked( _iconsList[i] );
					return _iconsList[i];
				}
			}

			return null;
		}

		/// <summary>
		/// Counts only character icons that are active in the hierarchy, which means visible after
		/// filtering. For example, with icons [character, chaos merge, hidden character, character]
		/// and index 1, the fourth icon is clicked and returned.
		/// </summary>
		public IListable SelectFirstFilteredCharacterByIndex( int index )
		{
			var count = 0;
			for ( int i = 0; i < _iconsList.Count; i++ )
			{
				if ( _iconsList[i].gameObject.activeInHierarchy && _iconsList[i] is CharacterIconWidget )
				{
					if ( count == index )
					{
						OnIconClicked( _iconsList[i] );
						return _iconsList[i];
					}

					count++;
				}
			}

			return null;
		}

		/// <summary>
		/// Passes the hero's base soft-currency price, its current level and the per-level extra
		/// from the constant balancing data to CashModel, which computes the price.
		/// </summary>
		private int CalculateCharacterSellPrice( ActorDataModel actorDataModel )
		{
			return CashModel.CalculateActorSellPrice( actorDataModel.SellingPriceSoftCurrency,
				actorDataModel.GetLevel( ELevelLikeThing.LEVEL ), ConstantBalancingModel.AdditionalActorSellingPriceSoftCurrencyPerLevel );
		}

		// Handling new heroes ==================================================================================

		private void HandleOnHeroAdded( ActorDataModel pActorDataModel )
		{
			// Each add or remove callback forwards the model to the base list's AddEntry or
			// RemoveEntry. Chaos-merge models are handled the same way below.
			AddEntry( pActorDataModel, false );
		}

		private void HandleOnHeroRemoved( ActorDataModel pActorDataModel )
		{
			RemoveEntry( pActorDataModel );
		}

		private void HandleChaosMergeHeroAdded( ChaosMergeDataModel pChaosDataModel )
		{
			AddEntry( pChaosDataModel, false );
		}

		private void HandleChaosMergeHeroRemoved( ChaosMergeDataModel pChaosDataModel )
		{
			RemoveEntry( pChaosDataModel );
		}

		private void OnSkipChaosMergeConfirmed( ChaosMergeDataModel dataModel, ChaosMergeIconWidget widget, Currency expectHC1Cost )
		{
			// Subscribes to the result callbacks only for the length of this request. Whichever
			// handler fires removes both listeners again.
			CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.AddListener( HandleChaosMergeCollectSuccess );
			CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.AddListener( HandleChaosMergeCollectFailure );

			// The request carries the entry's Id and its skip price amount converted to int.
			var collectcommand = CollectChaosMergeServerCommand.CreateRequest( dataModel.Id, ( int ) dataModel.SkipPrice.Amount );
			SendProtoNetMessageSignal.Dispatch( collectcommand );
		}

		/// <summary>
		/// Shows the gacha result dialog for the collected hero, with the tyranny earned from the
		/// merge.
		/// </summary>
		private void HandleChaosMergeCollectSuccess( ActorDataModel Actor, int TyrannyEarned )
		{
			CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.RemoveListener( HandleChaosMergeCollectSuccess );
			CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.RemoveListener( HandleChaosMergeCollectFailure );

			UIManager.Show( UiElementNames.GACHA_RESULT_DIALOG,
				new GachaResultPropertiesVO( Actor, false, ESummonDialog.ChaosMerge, null, 1,  -1, TyrannyEarned ) );
		}

		/// <summary>
		/// Shows the server's error code in an error popup.
		/// </summary>
		private void HandleChaosMergeCollectFailure( int error )
		{
			CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.RemoveListener( HandleChaosMergeCollectSuccess );
			CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.RemoveListener( HandleChaosMergeCollectFailure );

			UIManager.Show( UiElementNames.ERROR_POPUP, new ErrorPopupVO( error, null, null ) );
		}

		// Upgrade Stats ==========================================================================================

		public void SetUpgradeStats( ActorDataModel targetHero )
		{
			// Turns on upgrade stats on every character icon and computes them against the target
			// hero. Chaos-merge icons are skipped.
			for ( int i = 0; i < _iconsList.Count; i++ )
			{
				var widget = _iconsList[i];

				if ( widget is CharacterIconWidget )
				{
					var iconWidget = widget as CharacterIconWidget;
					iconWidget.ActivateUpgradeStats( true );
					iconWidget.SetUpgradeStats( targetHero );
				}
			}
		}

		public void SetUpgradeStatsVisible( bool visible )
		{
			for ( int i = 0; i < _iconsList.Count; i++ )
			{
				var widget = _iconsList[i];

				if ( widget is CharacterIconWidget )
				{
					var iconWidget = widget as CharacterIconWidget;
					iconWidget.ActivateUpgradeStats( visible );
					// Even when visible is true, the stats are shown only on icons that are
					// currently selected.
					iconWidget.SetUpgradeStatsVisible( visible && iconWidget.IsSelected );
				}
			}
		}
	}
}
