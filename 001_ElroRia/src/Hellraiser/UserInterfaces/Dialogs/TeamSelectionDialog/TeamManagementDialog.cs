/*
 * Lets the player edit a team formation, showing the owned heroes in a scrolling list, the
 * formation slots and the enemy line-up. Initialize clones the stored formation into
 * localFormation, and every click handler edits only that copy together with the icons. A single
 * selectedIcon is kept between clicks, so the second click decides whether a hero is dropped,
 * swapped or replaced. On Close or on play, a changed copy is sent through
 * UpdateFormationPreServerSignal, and the dialog waits for the success or fail callback before
 * closing or starting play. UpdatePlayButton is rerun after each edit to keep the play button and
 * cost display current.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Shop.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.TeamConfiguration.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Combat.VOs;
using Core.Localization;
using ElroRia.Hellraiser.Combat.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog
{
	public class TeamManagementDialog : AViewController<TeamManagementDialogVO>
	{
		[SerializeField] private TeamFormationView teamFormationView = null;
        [SerializeField] private TextMeshProUGUI entrancePriceField = null;
        [SerializeField] private GameObject playButton = null;
	    [SerializeField] private GameObject playCostGO = null;
        [SerializeField] private CostCheckFlowComponent playCostCheck = null;

		/// <summary>
		/// Icon picked by the first click of a pair, or null when nothing is selected; formation
		/// icons and list icons both land here, and every handler that finishes an action resets it
		/// through OnIconDeselect.
		/// </summary>
		CharacterIconWidget selectedIcon = null;
		/// <summary>
		/// Hidden in Awake and then replaced in Initialize by the widgets under the DragIcons
		/// parent; the first element serves as a scratch buffer when two icons exchange their data.
		/// </summary>
		[SerializeField] private CharacterIconWidget[] dragIcons = null;

		[Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }
		[Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
		[Inject] public HeroSellPreServerSignal HeroSellPreServerSignal { get; set; }
		[Inject] public AdventureModeModel AdventureModeModel { get; set; }
		[Inject] public CashModel CashModel { get; set; }
		[Inject] public UpdateFormationPreServerSignal UpdateFormationPreServerSignal { get; set; }
		[Inject] public ConstantBalancingModel ConstantBalancingModel { get; set; }
		[Inject] public RockyCore.ProtobufNet.Commands.SendProtoNetMessageSignal SendProtoNetMessageSignal {get;set;}

		/// <summary>
		/// Working copy of the stored formation; the stored one in HeroesInventoryModel is not
		/// touched by this class, and changes reach it only through UpdateFormationPreServerSignal.
		/// </summary>
		FormationVO localFormation;
        /// <summary>
        /// Set only by OnIconClick, so a non-null value means the selection came through the hero
        /// list and the list must clear its own selection when it ends.
        /// </summary>
        ActorDataModel currentItemSelected = null;

		[SerializeField] private Button cleanSetupButton = null;
		[SerializeField] private Button removeOneButton = null;
		[SerializeField] private Button changeFormationButton = null;
		/// <summary>
		/// Number of formation types that OnChangeFormationClick cycles through.
		/// </summary>
		private const int MAX_FORMATIONS_VARIATION = 4;

		private Button playButtonComponent;

		[SerializeField] private Color selectedIconColor = default;

		[SerializeField] private TextMeshProUGUI formationTextField = default;
        [SerializeField] private TextMeshProUGUI currentStageTextField = default;
		
		MainCharacterListWidget _mainCharacterListWidget;

		/// <summary>
		/// Currency handed in by the cost check, kept so play can go on after an asynchronous
		/// formation save.
		/// </summary>
		Currency expectedHC1Compensation;

		/// <summary>
        /// Unity method
        /// </summary>
		protected override void Awake()
		{
			// Drag icons start hidden; the swap code reads and writes their data without ever
			// showing them.
			base.Awake();
			for (int fIndex = 0; fIndex < dragIcons.Length; fIndex++)
			{
				dragIcons[fIndex].Hide ();
			}
			// Cached so UpdatePlayButton can toggle interactable without a lookup each time.
			playButtonComponent = playButton.GetComponent<Button>();
		}

		/// <summary>
        /// RockyCore override
        /// </summary>
		public override void Initialize()
		{
            base.Initialize();

            // The copy must exist before anything below, because the formation view, SetFormation
            // and UpdatePlayButton all read localFormation.
            SaveOriginFormation();
            SetEntrancePrice();

            formationTextField.text = Localize.Text("teamConfiguration_dialog_label_yourTeam");
			List<CharacterIconWidget> _iconsWidgets = GetAllWidgetInstances<CharacterIconWidget>();
			List<CharacterIconWidget> _iconsEnemyWidgets = new List<CharacterIconWidget>();
			List<CharacterIconWidget> _iconsDragWidgets = new List<CharacterIconWidget>();
			List<CharacterIconWidget> _iconsFormationsWidgets = new List<CharacterIconWidget>();
			// Widgets are sorted by the name of their parent object: DragIcons,
			// FormationCharacterIconContainer, and everything else counts as an enemy slot, so
			// renaming those parents in the scene changes this split.
			for (int i = 0; i < _iconsWidgets.Count; i++) 
			{
				if (_iconsWidgets [i].transform.parent.name == "DragIcons") 
				{
					_iconsDragWidgets.Add (_iconsWidgets [i]);
				} 
				else if (_iconsWidgets[i].transform.parent.name == "FormationCharacterIconContainer") 
				{
					_iconsFormationsWidgets.Add (_iconsWidgets [i]);
				}
				else 
				{
					_iconsEnemyWidgets.Add (_iconsWidgets[i]);
				}
			}
			dragIcons = _iconsDragWidgets.ToArray ();

			//Teams Formation
			teamFormationView.Init (localFormation, OnFormationClicked, _iconsFormationsWidgets);
			SetFormation (localFormation.Type);

			cleanSetupButton.onClick.AddListener (OnCleanSetup);
			removeOneButton.onClick.AddListener (OnRemoveOneClick);
			// Stays disabled until a formation icon is selected in ResolveCliCkOnFormationIcon.
			removeOneButton.interactable = false;
			changeFormationButton.onClick.AddListener (OnChangeFormationClick);

			_mainCharacterListWidget = GetWidgetInstance<MainCharacterListWidget>();
			_mainCharacterListWidget.Initialize(OnIconClick,HeroSellPreServerSignal, CharacterManagementCallbacks, HeroesInventoryModel, UiManager, CashModel,ConstantBalancingModel, null, SendProtoNetMessageSignal);
			List<object> dataProvider = new List<object>();
			// The list offers every hero except those of the Elementals faction.
			List<ActorDataModel> heroes = HeroesInventoryModel.GetHeroes();
			for (int i = 0; i < heroes.Count; i++) 
			{
				if(heroes[i].FactionType != Balancing.Enums.EFactionType.Elementals)
				{
					dataProvider.Add(heroes[i]);
				}
			}

			// Heroes already placed in the stored formation, which matches the copy at this point,
			// are taken out of the list so a placed hero is not offered twice.
			for (int i = 0; i < HeroesInventoryModel.GetFormation(Properties.FormationID).GetAllHerosInFormation().Count; i++)
            {
                ActorDataModel hero = HeroesInventoryModel.GetFormation(Properties.FormationID).GetAllHerosInFormation()[i];
                dataProvider.Remove (hero);
			}
			
			_mainCharacterListWidget.SetData(dataProvider,HeroesInventoryModel.Cap);


			//Enemy Icons

			for (int i = 0; i < _iconsEnemyWidgets.Count; i++) 
			{
				if (i < Properties.Enemies.Count) 
				{
					_iconsEnemyWidgets [i].Init (Properties.Enemies [i]);
					_iconsEnemyWidgets [i].SetTransparency (1f);
					_iconsEnemyWidgets [i].HideLevelText ();
				} 
				else 
				{
					_iconsEnemyWidgets [i].SetSlotInfo (0, false);
					_iconsEnemyWidgets [i].ResetData ();
					_iconsEnemyWidgets [i].SetTransparency (0.25f);
				}
			}

            currentStageTextField.text = Localize.Text("teamConfiguration_dialog_label_enemyTeam");

            UpdatePlayButton();
            // Send a tracing event once the view is fully ready
            TrackReady();
		}

        /// <summary>
        /// Starts a performance measurement under the same key that OnDisable stops, so the pair
        /// covers the time the dialog is active.
        /// </summary>
        private void OnEnable()
        {
            var trackingManager = ElroRia.Hellraiser.Common.DataProviders.Things.Get<Tracking.TrackingManager>();
            trackingManager.StartPerformanceTracking("TEAM_CONFIGURATION_DIALOG");
        }

        private void OnDisable()
        {
            var trackingManager = ElroRia.Hellraiser.Common.DataProviders.Things.Get<Tracking.TrackingManager>();
            trackingManager.StopPerformanceTracking("TEAM_CONFIGURATION_DIALOG");
        }

	    private void SaveOriginFormation()
	    {
	        FormationVO originalFormation = HeroesInventoryModel.GetFormation(Properties.FormationID);
	        // Edits go to this clone so IsFormationModified can compare it against the stored
	        // formation later.
	        localFormation = originalFormation.Clone(false);
            SetFormation(localFormation.Type);
        }

        private void SetEntrancePrice()
        {
            // Without a stage address the cost check is set up with a cost of zero; in both cases
            // it is given OnPlayButtonClicked as its callback.
            if (Properties.StageAddress != null)
            {
                StageVO stage = this.AdventureModeModel.GetStageVO(this.Properties.StageAddress);
                this.playCostCheck.Initialize(
                    new CostVO(stage.EnterPrice),
                    this.OnPlayButtonClicked,
                    this.rectTransform());
            }
            else
            {
                this.playCostCheck.Initialize(
                    new CostVO(0),
                    this.OnPlayButtonClicked,
                    this.rectTransform());
            }
        }

		/// <summary>
		/// Closing has three outcomes: an empty formation shows the error popup with DelayedClose
		/// and ReturnFromWarning as its callbacks, a changed formation is saved first and the
		/// dialog closes from OnUpdateFormationSuccess, and an unchanged one closes at once.
		/// </summary>
		public override void Close()
		{
		    if (localFormation.heroesCount <= 0)
            {
                //play with empty Formation not allowed
                UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(-11, DelayedClose, ReturnFromWarning));
            }
            else if (IsFormationModified())	
            {
                // Listeners are added before the dispatch so they are in place when the reply
                // arrives; the success and fail handlers remove them again.
                CharacterManagementCallbacks.UpdateFormationSuccessCallback.AddListener(OnUpdateFormationSuccess);
			    CharacterManagementCallbacks.UpdateFormationFailCallback.AddListener(OnUpdateFormationFail);
			    UpdateFormationPreServerSignal.Dispatch(Properties.FormationID, localFormation);
		    }
            else
            {
                AfterFormationSavedContinueClose();
            }
        }

        private void AfterFormationSavedContinueClose()
        {
            // The close callback runs before teardown, while the widgets still exist.
            if (this.Properties.OnCloseCallback != null)
            {
                this.Properties.OnCloseCallback();
            }

            // Listeners added in Initialize are removed and the list widget destroyed before the
            // base class closes the view.
            removeOneButton.onClick.RemoveListener (OnRemoveOneClick);
			cleanSetupButton.onClick.RemoveListener (OnCleanSetup);
			changeFormationButton.onClick.RemoveListener (OnChangeFormationClick);

            if (_mainCharacterListWidget != null)
            {
                _mainCharacterListWidget.Destroy();
            }

            base.Close();
        }

        /// <summary>
        /// Reports a change when the hero count or the formation type differ, or when any slot
        /// holds a different hero as compared with !=; an unchanged copy therefore skips the server
        /// call.
        /// </summary>
        bool IsFormationModified()
        {
            FormationVO originalFormation = HeroesInventoryModel.GetFormation(Properties.FormationID);
            if (originalFormation.heroesCount != localFormation.heroesCount)
            {
                return true;
            }
            if (originalFormation.Type != localFormation.Type)
            {
                return true;
            }

            for (int formIndex = 0; formIndex < originalFormation.formationSize; formIndex++)
            {
                ActorDataModel origHero = originalFormation.GetHero(formIndex);
                ActorDataModel localHero = localFormation.GetHero(formIndex);
                if (origHero != localHero)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// An empty formation only shows the error popup and keeps the dialog open. A changed
        /// formation is saved first, and play starts from OnUpdateFormationBeforePlatSuccess, which
        /// also closes the dialog; an unchanged one calls the play callback right away without
        /// closing here.
        /// </summary>
        public void OnPlayButtonClicked(Currency expectedHC1Compensation)
        {
            if (localFormation.heroesCount <= 0)
            {
                // play with empty Formation not allowed
                this.UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(-11));
            }
            else
            {
                // Stored because with a changed formation the play callback runs later, from the
                // success handler.
                this.expectedHC1Compensation = expectedHC1Compensation;
                if (IsFormationModified())
                {
                    CharacterManagementCallbacks.UpdateFormationSuccessCallback.AddListener(OnUpdateFormationBeforePlatSuccess);
                    CharacterManagementCallbacks.UpdateFormationFailCallback.AddListener(OnUpdateFormationFail);
                    UpdateFormationPreServerSignal.Dispatch(Properties.FormationID, localFormation);
                }
                else if (this.Properties.OnPlayButtonCallback != null)
                {
                    this.Properties.OnPlayButtonCallback(expectedHC1Compensation);
                }
            }
        }

		public void OnCharMgmtClick()
		{
		    UiManager.Show (UiElementNames.CHARACTER_MANAGEMENT_DIALOG, new CharacterManagementDialogVO(null));
		}

        /// <summary>
        /// Clear the formation and return and sort all the heroes in collection parent
        /// </summary>
		public void OnCleanSetup()
		{
			// ClearFormation empties the view and returns the heroes it held; they go back to the
			// list, and the copy is emptied only when there was something to return.
			List<ActorDataModel> returningHeroes = teamFormationView.ClearFormation();
			OnIconDeselect (selectedIcon);	

			if (returningHeroes.Count > 0) 
			{
				localFormation.RemoveAll ();
				for (int i = 0; i < returningHeroes.Count; i++) 
				{
				    var hero = returningHeroes [i];
					_mainCharacterListWidget.AddEntry(hero);
				}
			}
			UpdatePlayButton();
		}

		private void OnRemoveOneClick()
		{
            // The selected icon's hero leaves the view and the copy and returns to the list; the
            // button is enabled only after a formation icon was selected.
            if (selectedIcon != null)
			{
				ActorDataModel actorDataModelRemove = selectedIcon.ActorDataModel;
				teamFormationView.RemoveOne (actorDataModelRemove);
				localFormation.RemoveHero (actorDataModelRemove.ServerID);
				_mainCharacterListWidget.AddEntry (actorDataModelRemove);
			}

			OnIconDeselect (selectedIcon);
            UpdatePlayButton();
        }

		#region callbacks

		/// <summary>
		/// Passed to the empty-formation error popup in Close; it closes without saving.
		/// </summary>
		private void DelayedClose()
        {
            AfterFormationSavedContinueClose();
        }

        /// <summary>
        /// Also passed to that popup; doing nothing leaves the dialog open for more edits.
        /// </summary>
        private void ReturnFromWarning()
        {
        }

		protected void OnHeroSelect (GameObject scrollentryview,object data)
		{
			// The list must hand an ActorDataModel as data, or this cast throws.
			ActorDataModel actorDataModel = (ActorDataModel)data;
			CharacterIconWidget icon = scrollentryview.GetComponent<CharacterIconWidget>()	;

            OnIconClick(actorDataModel, icon);
		}

        //Formation onClick control function
		void OnFormationClicked (ActorDataModel ActorDataModel, CharacterIconWidget newSelected,int slotIndex)
		{
            //clear drop available const visualization
            teamFormationView.HighlightAllFormationIcons(false);

			// An empty slot can only receive a drop, while an occupied slot can be selected,
			// swapped or replaced; the play button is refreshed afterwards because the hero count
			// may have changed.
			if (ActorDataModel == null) 
			{
			    ResolveClickOnEmptyFormationIcon (newSelected,slotIndex);
			}
			else
			{
				ResolveCliCkOnFormationIcon (newSelected, slotIndex);	
			}

            UpdatePlayButton();
		}

        /// <summary>
        /// Drops the selected hero into the empty slot. A hero already placed is moved, and its old
        /// slot is cleared with a 1-based label: a hero moved from slot 0 to slot 2 leaves slot 0
        /// labelled 1. A hero from the list is placed only if CanBeAdded allows it, and its list
        /// entry is removed.
        /// </summary>
        private void ResolveClickOnEmptyFormationIcon(CharacterIconWidget newSelected, int slotIndex)
		{
			//has no Actor to drop
			if (selectedIcon == null) 
			{
				// With nothing selected, a click on an empty slot does nothing.
				return;
			}
			//choose the Actor added before to drop in new place
			int serverID = -1;
			int idFormationSelected = 0;
			// Finds the selected hero in the copy and takes it out, remembering its slot; serverID
			// stays -1 when the hero came from the list.
			for (int i = 0; i < localFormation.formationSize; i++) 
			{
				ActorDataModel actor =localFormation.GetHero(i);
				if (actor != null && actor.ServerID == selectedIcon.ActorDataModel.ServerID) 
				{
					serverID = actor.ServerID;
					localFormation.RemoveHero (actor.ServerID);
					idFormationSelected = i;
					break;
				} 
			}

			// Actor Not Added Formation Drop
			if (serverID == -1) 
			{
				// A hero whose collector ID already appears in the formation is refused, and the
				// slot stays empty.
				if(CanBeAdded(selectedIcon.ActorDataModel))
				{
					//updateIcon data
					newSelected.UpdateWitOther (selectedIcon);

					//remove entry datProvider
					_mainCharacterListWidget.RemoveEntry (newSelected.ActorDataModel);

					//add hero in formation
					localFormation.AddHero(slotIndex, newSelected.ActorDataModel);
				}
			}
			// Actor Added Formation Drop
			else 
			{
				localFormation.RemoveHero (serverID);

				//switch new place
				newSelected.UpdateWitOther (selectedIcon);

				//set defult indexLabel
				selectedIcon.SetSlotInfo (idFormationSelected + 1, true);
				//cleanIcon
				selectedIcon.ResetData();

                // newSelected now carries the moved hero, so that hero is placed in the target
                // slot.
                localFormation.AddHero (slotIndex, newSelected.ActorDataModel);
			}

			// The selection always ends here, even after a refused drop.
			OnIconDeselect (selectedIcon);
		}

		/// <summary>
		/// With nothing selected, the clicked icon is selected and removal is enabled, and a second
		/// click on the same icon deselects it. With a placed hero selected, the two slots swap
		/// heroes; with a list hero selected, the slot's hero is replaced and goes back to the
		/// list.
		/// </summary>
		private void ResolveCliCkOnFormationIcon(CharacterIconWidget newSelected,int slotIndex)
		{
			if (selectedIcon == null) 
			{
			    OnIconSelect (newSelected);
                removeOneButton.interactable = true;
			    return;
			}
			
			if (selectedIcon == newSelected) 
			{
			    OnIconDeselect (newSelected);
			    return;
			}
			
			//is a hero Added in formation
			if (localFormation.HasHero(selectedIcon.ActorDataModel.ServerID)) 
			{

				// Writes the two heroes crosswise: the selected hero's old slot i gets the clicked
				// hero, and slotIndex gets the selected one.
				for (int i = 0; i < localFormation.formationSize; i++) 
				{
				    ActorDataModel actor = localFormation.GetHero(i);
				    if (actor != null && actor.ServerID == selectedIcon.ActorDataModel.ServerID) 
				    {
				        // received icon select
						localFormation.AddHero (i, newSelected.ActorDataModel);
				        // icon selected
						localFormation.AddHero (slotIndex, selectedIcon.ActorDataModel);

				        break;
				    }
				}

				//icons not moved keep it
				CharacterIconWidget tempIcon = dragIcons[0];
				// dragIcons[0] holds the clicked icon's data so the two icons can exchange their
				// data in three copies; at least one drag icon must exist.
				tempIcon.UpdateWitOther (newSelected);

				newSelected.UpdateWitOther (selectedIcon);
				selectedIcon.UpdateWitOther (tempIcon);

				newSelected.Show ();
				selectedIcon.Show ();

				//dataprovider action
				OnIconDeselect (selectedIcon);
			} 
			// Is a hero for add in formation
			else if (CanBeAdded (selectedIcon.ActorDataModel) || selectedIcon.ActorDataModel.CollectorID == newSelected.ActorDataModel.CollectorID) 
			{
				//set info from character actor 
				for (int i = 0; i < localFormation.formationSize; i++) 
				{
				    // Replacement is allowed when the hero passes CanBeAdded or shares its
				    // collector ID with the hero being replaced, since that hero leaves the
				    // formation; replacing one copy of a collector ID with another copy is
				    // accepted.
				    ActorDataModel actor = localFormation.GetHero(i);
				    if (actor != null && actor.ServerID == newSelected.ActorDataModel.ServerID) 
				    {
						localFormation.AddHero (i, selectedIcon.ActorDataModel);
						break;
					}
				}

                //icons not removed keep it
                CharacterIconWidget tempIcon = dragIcons[0];
				// The replaced hero's data is kept in dragIcons[0] before the slot is overwritten,
				// so it can be returned to the list below.
				tempIcon.UpdateWitOther (newSelected);

				newSelected.UpdateWitOther (selectedIcon);
				newSelected.Show ();

				//remove entry datProvider
				_mainCharacterListWidget.RemoveEntry (selectedIcon.ActorDataModel);

				//return entry in datProvider
				_mainCharacterListWidget.AddEntry (tempIcon.ActorDataModel);
			}
			// In the swap branch selectedIcon is already null here, so this call only resets state
			// again; in the other cases it ends the selection.
			OnIconDeselect (selectedIcon);
		}

		/// <summary>
		/// Toggles the selection for a list icon: with nothing selected it selects, on the same
		/// icon it deselects, and on a different icon it moves the selection. currentItemSelected
		/// is set after the toggle, and OnIconDeselect uses it to decide whether the list must
		/// clear its own selection.
		/// </summary>
		private void OnIconClick(ActorDataModel ActorDataModel, CharacterIconWidget newSelected)
        {
            if (selectedIcon == null)
            {
                OnIconSelect(newSelected);
            }
            else
            {
                var differentSelection = selectedIcon != newSelected;
                OnIconDeselect(selectedIcon);
                if (differentSelection)
                {
                    OnIconSelect(newSelected);
                }
            }
            currentItemSelected = ActorDataModel;
        }

        private void OnIconDeselect(CharacterIconWidget icon)
        {
            // With a null icon only the state is reset, so callers can pass selectedIcon without
            // checking it.
            if (icon != null)
            {
                icon.SetSelection(false);
                if (currentItemSelected != null)
                {
                    _mainCharacterListWidget.DeselectCurrent();
                }
            }
            currentItemSelected = null;
            selectedIcon = null;
            teamFormationView.HighlightAllFormationIcons(false);
            removeOneButton.interactable = false;
        }


        private void OnIconSelect(CharacterIconWidget icon)
        {
            icon.SetSelection(true);
            selectedIcon = icon;
            // Highlights the formation slots where the selected hero may be dropped.
            teamFormationView.ShowDropAvailableIcon(selectedIcon.ActorDataModel);
            icon.SetSelectionFrameColor(selectedIconColor);
        }

        /// <summary>
        /// Test if the hero is unique in formation, so can be added 
        /// </summary>
        /// <param name="newHero">the actorDataModel of the hero</param>
        /// <returns>true the if not have repeated hero in formation</returns>
        public bool IsUniqueInFormation(ActorDataModel newHero)
		{
			// Checks by CollectorID, not ServerID: with a hero of collector ID 7 in any slot,
			// every other hero with collector ID 7 is reported as not unique.
			for (int i = 0; i < localFormation.formationSize; i++) 
			{
				ActorDataModel heroFormation = localFormation.GetHero (i);
				if (heroFormation != null && heroFormation.CollectorID == newHero.CollectorID) 
				{
					return false;
				}
			}
			return true;
		}

        /// <summary>
        /// Test if the hero is in formation
        /// </summary>
        /// <param name="newHero">the actorDataModel of the heroS</param>
        /// <returns>true the if not have repeated hero in formation</returns>
        public bool IsHeroInFormation(ActorDataModel newHero)
		{
            // Matches by ServerID, so only this exact hero counts.
            return localFormation.HasHero (newHero.ServerID);
		}

		private bool CanBeAdded(ActorDataModel selectedActorDataModel)
		{
            // A hero may enter when no slot holds its collector ID, or when this exact hero is
            // already placed, as happens when it is moved.
            return IsUniqueInFormation(selectedActorDataModel)||IsHeroInFormation(selectedActorDataModel);
		}

        /// <summary>
        /// Callback to server call. 
        /// </summary>
        void OnUpdateFormationSuccess()
        {
			// All three listeners are removed whichever path added them, so a later save does not
			// also run a handler left from this one.
			CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationSuccess);
            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationBeforePlatSuccess);
            CharacterManagementCallbacks.UpdateFormationFailCallback.RemoveListener(OnUpdateFormationFail);
            AfterFormationSavedContinueClose();
        }

        /// <summary>
        /// Callback if formation is modified and server call succeeded before playing. 
        /// </summary>
        void OnUpdateFormationBeforePlatSuccess()
        {
            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationSuccess);
            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationBeforePlatSuccess);
            CharacterManagementCallbacks.UpdateFormationFailCallback.RemoveListener(OnUpdateFormationFail);

            // The play callback runs before the teardown in AfterFormationSavedContinueClose.
            if (this.Properties.OnPlayButtonCallback != null)
            {
                this.Properties.OnPlayButtonCallback(expectedHC1Compensation);
            }
            AfterFormationSavedContinueClose();
        }

        /// <summary>
        /// Callback to server call. 
        /// </summary>
        void OnUpdateFormationFail(int pError)
        {
            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationSuccess);
            CharacterManagementCallbacks.UpdateFormationSuccessCallback.RemoveListener(OnUpdateFormationBeforePlatSuccess);
            CharacterManagementCallbacks.UpdateFormationFailCallback.RemoveListener(OnUpdateFormationFail);

            // On failure the dialog stays open with the copy unchanged, so the player can edit and
            // try again.
            this.UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
        }

    #endregion


	#region UpdatePanels

	private void UpdatePlayButton()
	{
		// The play button exists only when a play callback was given and is clickable only with at
		// least one hero; the cost display needs both IsEnterStage and a stage address.
		playButton.SetActive(this.Properties.OnPlayButtonCallback != null);
        playButtonComponent.interactable = localFormation.heroesCount > 0;

        playCostGO.SetActive(this.Properties.IsEnterStage && Properties.StageAddress != null);

	    if (_mainCharacterListWidget != null)
	    {
	        // The list is re-sorted because entries may have been added or removed.
	        _mainCharacterListWidget.UpdateSorting();
	    }
	}

    private bool Filter(object obj)
    {
        // Returns false for a hero already in a slot of the copy and true otherwise; the cast
        // throws for anything that is not an ActorDataModel.
        var actor = (ActorDataModel) obj;
        bool add = true;
        for (int i = 0; i < localFormation.formationSize; i++)
        {
            ActorDataModel actorFromationSelected = localFormation.GetHero(i);
            if (actorFromationSelected != null && actorFromationSelected.ServerID == actor.ServerID)
            {
                add = false;
                break;
            }
        }
        return add;
    }

    #endregion

        void OnChangeFormationClick()
        {
		    Combat.Enums.EFormationType type = localFormation.Type;
		    // Cycles the type by its integer value modulo MAX_FORMATIONS_VARIATION, so with 4
		    // types the value 3 wraps to 0.
		    type = (Combat.Enums.EFormationType)(((int)type + 1) % MAX_FORMATIONS_VARIATION);
		    SetFormation(type);
	    }

        void SetFormation(Combat.Enums.EFormationType pNewFormationType)
        {
            // Changes the copy's type and the view's layout together so they stay in step.
            localFormation.ChangeType(pNewFormationType);
		    teamFormationView.ChangeFormationRender(pNewFormationType);
	    }
	}
}
