/*
 * Runs the promotion step of the character management dialog, where the player picks sacrifice
 * heroes from the dialog's shared character list to evolve the hero being promoted. Init runs
 * first: it stores the root dialog, which every module property reads from, and wires the cost
 * button, icon slots and info widgets. OnShow switches the shared list to filtered
 * multi-selection, capped at the hero's star count. OnHeroSelect toggles picks and refreshes the
 * slots and the button, and OnHide restores single selection. The cost button is handed
 * OnFinalizePromotion in Init. From there control runs through formation checks, a confirmation
 * popup and a server signal, and the outcome arrives on success or fail callbacks that each
 * unsubscribe both.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.CharacterManagement.VOs;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombinationDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
	/// <summary>
	/// Implements the dialog's content contract, so the root dialog drives it through Init, OnShow,
	/// OnHeroSelect, OnHide and Destroy.
	/// </summary>
	public class CharacterManagementPromotionWidget : Widget, ICharactermanagementContent 
	{
		[SerializeField]
		private TextMeshProUGUI NameTxt;
		[SerializeField]
		private TextMeshProUGUI RankTxt;
		[SerializeField]
		private TextMeshProUGUI TitleTxt;
		[SerializeField]
		private TextMeshProUGUI DescriptionTxt;

		// Dialog
		private CharacterManagementDialog _characterManagementDialog;
		
		// Buttons
		private UICostButton _ConfirmPromotionBtn;

		// Icons
		private List<CharacterIconWidget> _characterIconSlots;

		// Stars Widget
		private CharacterStarsWidget _starsWidget;
		private CharacterInfoIconsWidget characterInfoIconsWidget;

		/// <summary>
		/// Picks in selection order: slot i shows pick i, and the confirm button is enabled only
		/// when the count equals the promoted hero's stars.
		/// </summary>
		private List<ActorDataModel> _selectedSacrifices;
		/// <summary>
		/// Set from Init's argument, then overwritten in OnShow by the hero selected in the shared
		/// list.
		/// </summary>
		private ActorDataModel _currentSelection;

		#region Module properties
		/// <summary>
		/// These forward to the root dialog, so they throw until Init has set
		/// _characterManagementDialog.
		/// </summary>
		private HeroesInventoryModel HeroesInventoryModel => _characterManagementDialog.HeroesInventoryModel;
		private CharacterManagementCallbacks CharacterManagementCallbacks => _characterManagementDialog.CharacterManagementCallbacks;
		private UIManager UiManager => _characterManagementDialog.UiManager;
		private EvolutionBalancingModel EvolutionBalancingModel => _characterManagementDialog.EvolutionBalancingModel;
		private DoEvolutionPreServerSignal DoEvolutionPreServerSignal => _characterManagementDialog.DoEvolutionPreServerSignal;
		#endregion

		#region Init / destroy
		public void Init(CharacterManagementDialog rootDialog, ActorDataModel Actor)
		{
			_characterManagementDialog = rootDialog;

			_currentSelection = Actor;
			_selectedSacrifices = new List<ActorDataModel>();

			// Texts
			TitleTxt.text = Localize.Text("characterManagement_promotion_title");
			DescriptionTxt.text = Localize.Text("characterManagement_promotion_description");

			// The container must hold a UICostButton; any other button type makes the "as" cast
			// null and the next line throws.
			_ConfirmPromotionBtn = GetButtonByContainerName("PromotionButtonContainer") as UICostButton;
			_ConfirmPromotionBtn.onClick.AddListener(OnPromoteClicked);
			// Starts with the cost for Init's actor; OnShow replaces it through UpdateCost for the
			// hero selected at that time.
			_ConfirmPromotionBtn.Initialize(new ElroRia.Hellraiser.Balancing.VOs.CostVO(EvolutionBalancingModel.GetCost(Actor.Stars, Actor.FactionType)), OnFinalizePromotion, _characterManagementDialog.rectTransform(), 12, Localize.Text("evolutionSystem_evolutionDialog_dialog_button_evolve") + System.Environment.NewLine);

			_characterIconSlots = GetAllWidgetInstances<CharacterIconWidget>();
			for (int slotIndex = 0; slotIndex < _characterIconSlots.Count; ++slotIndex)
			{
				_characterIconSlots[slotIndex].SetSlotInfo(slotIndex, false);
				_characterIconSlots[slotIndex].ResetData();
			}

			_starsWidget = GetWidgetInstance<CharacterStarsWidget>();
			_starsWidget.Init(null, false, false);

			characterInfoIconsWidget = GetWidgetInstance<CharacterInfoIconsWidget>();
			characterInfoIconsWidget.Init(true, true, true);
		}


		public void Destroy()
		{
			if (_ConfirmPromotionBtn != null)
			{
				_ConfirmPromotionBtn.onClick.RemoveListener(OnPromoteClicked);
			}
		}
		#endregion

		#region Public methods
		public void OnShow()
		{
			gameObject.SetActive(true);

			//get current selected character from the list to show
			_currentSelection = (_characterManagementDialog.MainCharacterListWidget.SelectedIcon as CharacterIconWidget).data as ActorDataModel;

			_characterManagementDialog.BarDisplayInformation.HelpPanelToOpen = EHelpPanel.Heroes_Promotion;

			_characterManagementDialog.MainCharacterListWidget.SetFilterExtensionFunction(FilterExstension);
			_characterManagementDialog.MainCharacterListWidget.SetSelectionMode(EListSelectionMode.MULTIPLE_WITH_CALLBACK);
			// The cap matches the visible slots and the button rule: a 3-star hero allows exactly
			// 3 picks, shows slots 0 to 2 and enables the button at 3.
			_characterManagementDialog.MainCharacterListWidget.SetMaxNumberOfSelections(_currentSelection.Stars);

			NameTxt.text = _currentSelection.Name;
			RankTxt.text = _currentSelection.Rank;

			for (int slotIndex = 0; slotIndex < _characterIconSlots.Count; ++slotIndex)
			{
				_characterIconSlots[slotIndex].SetSlotInfo(slotIndex, false);
				_characterIconSlots[slotIndex].ResetData();
				_characterIconSlots[slotIndex].transform.parent.gameObject.SetActive(slotIndex < _currentSelection.Stars);
			}

			_starsWidget.ConfigStars(_currentSelection.Stars, _currentSelection.Stars, _currentSelection.Stars);
			characterInfoIconsWidget.UpdateData(_currentSelection);

			ElroRia.Hellraiser.Balancing.VOs.CostVO cost = DetermineCost();

			//cost button setup
			_ConfirmPromotionBtn.UpdateCost(cost);
			
			// The bar's currency list and the ShowCurrencies call are given the same ids: the
			// fixed id 3 first, then the id of the evolution cost's currency.
			_characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Clear();
			_characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(3);
			_characterManagementDialog.BarDisplayInformation.CurrencyIdsToDisplay.Add(cost.Currency.Id);
			UiManager.ShowCurrencies(new List<int>() { 3, cost.Currency.Id });
			
			// The pick list is empty here, so the button starts disabled unless the hero has zero
			// stars.
			UpdateButtonStates();
		}

		/// <summary>
		/// Uses the same formula as Init: the balancing cost keyed by the hero's stars and faction.
		/// </summary>
		private ElroRia.Hellraiser.Balancing.VOs.CostVO DetermineCost()
		{
			ElroRia.Hellraiser.Balancing.VOs.CostVO cost = new ElroRia.Hellraiser.Balancing.VOs.CostVO(EvolutionBalancingModel.GetCost(_currentSelection.Stars, _currentSelection.FactionType));
			return cost;
		}
		
		public void OnHide()
		{
			// Empties the picks so that the next OnShow starts with no sacrifices.
			while (_selectedSacrifices.Count > 0)
			{
				_selectedSacrifices.RemoveAt(0);
			}

			// Puts the shared list back in single selection with no cap and nothing selected,
			// which the other content screens rely on.
			_characterManagementDialog.MainCharacterListWidget.SetSelectionMode(EListSelectionMode.SINGLE);
			_characterManagementDialog.MainCharacterListWidget.ResetMaxNumberOfSelections();
			_characterManagementDialog.MainCharacterListWidget.DeselectAll(false);

			gameObject.SetActive(false);
		}

		/// <summary>
		/// Selecting a picked hero again removes it. Example: picks [A, B] and A clicked again
		/// gives [B], so slot 0 shows B and slot 1 is reset.
		/// </summary>
		public void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget)
		{
			if (_selectedSacrifices.Contains(pActorDataModel))
			{
				_selectedSacrifices.Remove(pActorDataModel);
			}
			else
			{
				_selectedSacrifices.Add(pActorDataModel);
			}

			RefreshIcons();
			UpdateButtonStates();
		}

		/// <summary>
		/// Hides the promoted hero itself, compared by reference, and keeps only actors that the
		/// balancing model accepts as material for its stars and class. Any other data is filtered
		/// out.
		/// </summary>
		public bool FilterExstension(object data)
		{
			if (data is ActorDataModel actor)
			{
				return !ReferenceEquals(_currentSelection, actor) && EvolutionBalancingModel.IsEvolveMaterial(_currentSelection.Stars, _currentSelection.ClassType, actor.DefinitionID);
			}

			return false;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Slot i mirrors pick i and is refreshed only when its data differs. Slots past the last
		/// pick are reset, and slots at or beyond the star count stay hidden.
		/// </summary>
		private void RefreshIcons()
		{
			for (int slotIndex = 0; slotIndex < _characterIconSlots.Count; ++slotIndex)
			{
				if (slotIndex < _selectedSacrifices.Count)
				{
					if (_characterIconSlots[slotIndex].data != _selectedSacrifices[slotIndex])
					{
						_characterIconSlots[slotIndex].UpdateWithData(_selectedSacrifices[slotIndex]);
					}
				}
				else
				{
					_characterIconSlots[slotIndex].SetSlotInfo(slotIndex, false);
					_characterIconSlots[slotIndex].ResetData();
				}

				_characterIconSlots[slotIndex].transform.parent.gameObject.SetActive(slotIndex < _currentSelection.Stars);
			}
		}
		
		private void UpdateButtonStates()
		{
			_ConfirmPromotionBtn.interactable = _selectedSacrifices.Count == _currentSelection.Stars;
		}

		private void OnPromoteClicked()
		{
			_ConfirmPromotionBtn.TriggerPurchaseFlow();
		}

		/// <summary>
		/// Three outcomes: blocked with error popup -8, a warning whose confirm action continues to
		/// OnStartEvolution, or a direct start. Example: promoted hero in a formation, no sacrifice
		/// in one, formation 0 holding 1 hero gives blocked; holding 4 gives the warning.
		/// </summary>
		private void OnFinalizePromotion(ElroRia.Hellraiser.Account.VOs.Currency expectedHC1Cost)
		{
			bool sacrificerInFormation = HeroesInventoryModel.IsInAnyFormation(_currentSelection.ServerID);
			// Every sacrifice is checked for formation membership.
			bool materialInFormation = _selectedSacrifices.Exists(sacrifice => HeroesInventoryModel.IsInAnyFormation(sacrifice.ServerID));
			bool allHeroesInFormations = false;
			if (sacrificerInFormation || materialInFormation)
			{
				if (sacrificerInFormation && materialInFormation)
				{
					// With both the promoted hero and a sacrifice in formations, the block applies
					// only when formation 0 holds exactly 2 heroes.
					allHeroesInFormations = HeroesInventoryModel.GetFormation(0).heroesCount == 2;
				}
				else
				{
					allHeroesInFormations = HeroesInventoryModel.GetFormation(0).heroesCount == 1;
				}
			}

			if (allHeroesInFormations)
			{
				// Can't evolve
				UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(-8, () => {}, null), null);
				return;
			}
			else if (sacrificerInFormation || materialInFormation)
			{
				// At least one hero in a formation => WARNING message!
				UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO("evolutionSystem_evolutionDialog_warning_inFormation_title", "evolutionSystem_evolutionDialog_warning_inFormation_description", OnStartEvolution, () => {}), null);
			}
			else
			{
				OnStartEvolution();
			}
		}

		private void OnStartEvolution()
		{
			// The popup gets the cost and only the first pick; the full pick list is sent later,
			// in OnConfirmEvolve.
			UiManager.Show(UiElementNames.CHARACTER_MERGE_CONFIRMATION_POPUP, new CharacterMergeConfirmationPopupVO(EvolutionBalancingModel.GetCost(_currentSelection.Stars, _currentSelection.FactionType), _currentSelection, _selectedSacrifices[0], OnConfirmEvolve, 12, Localize.Text("evolutionSystem_evolutionConfirmationDialog_information"), Localize.Text("evolutionSystem_evolutionConfirmationDialog_title_header"), 1f), _characterManagementDialog.rectTransform());
		}

		private void OnConfirmEvolve(ElroRia.Hellraiser.Account.VOs.Currency expectedHc1Compensation)
		{
			// Subscribes before dispatching so the result callbacks are already listening when the
			// signal goes out; both handlers remove both listeners, so each attempt leaves no
			// subscription behind.
			CharacterManagementCallbacks.EvolutionSuccessCallback.AddListener(EvolutionSuccessCallback);
			CharacterManagementCallbacks.EvolutionFailCallback.AddListener(EvolutionFailCallback);
			DoEvolutionPreServerSignal.Dispatch(new EvolutionVO(_currentSelection.ServerID, _selectedSacrifices, expectedHc1Compensation));
		}

		private void EvolutionSuccessCallback(ActorDataModel evolvedHero, int TyranyEarned)
		{
			CharacterManagementCallbacks.EvolutionSuccessCallback.RemoveListener(EvolutionSuccessCallback);
			CharacterManagementCallbacks.EvolutionFailCallback.RemoveListener(EvolutionFailCallback);

			// The dialog closes first, then the evolved hero is selected in the list by server id
			// and the gacha result dialog shows it in promotion mode.
			_characterManagementDialog.Close();

			//select the evolved character in the list
			_characterManagementDialog.MainCharacterListWidget.SelectByActorID(evolvedHero.ServerID);

			//Show Character summon/evolved result
			UiManager.Show(UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(evolvedHero, false, ESummonDialog.Promotion, null, 1, -1, TyranyEarned), null);
		}

		private void EvolutionFailCallback(int pError)
		{
			CharacterManagementCallbacks.EvolutionSuccessCallback.RemoveListener(EvolutionSuccessCallback);
			CharacterManagementCallbacks.EvolutionFailCallback.RemoveListener(EvolutionFailCallback);

			// Shows the error code from the fail callback, with no actions attached.
			UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, null, null), null);
		}
		#endregion
	}
}
