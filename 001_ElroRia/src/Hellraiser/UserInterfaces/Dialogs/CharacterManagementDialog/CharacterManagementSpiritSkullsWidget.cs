/*
 * Shows lore, stars and info icons for Elementals-faction heroes picked from the dialog's shared
 * character list, with a 3D preview, and leads into the dialog's promotion screen. OnShow sets the
 * list filter to Elementals and selects the first filtered entry. When no entry exists, an empty
 * state appears with a summon button that opens the gacha dialog. UpdateContent is the one place
 * that fills or clears the view; OnShow and OnHeroSelect both call it, and it ends by refreshing
 * the button state.
 */
using TMPro;
using UnityEngine;
using Core.Localization;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Commands;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Utils;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets;
using ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterManagementScreens;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog
{
	public class CharacterManagementSpiritSkullsWidget : Widget, ICharactermanagementContent 
	{
		[SerializeField]
		private TextMeshProUGUI NameTxt;
		[SerializeField]
		private TextMeshProUGUI StoryTxt1;
		[SerializeField]
		private TextMeshProUGUI StoryTxt2;
		[SerializeField]
		private TextMeshProUGUI TipTitleTxt;
		[SerializeField]
		private TextMeshProUGUI TipTxt;

		// Dialog
		private CharacterManagementDialog _characterManagementDialog;

		/// <summary>
		/// Both buttons are looked up once; the null guards in Init stop repeated Init calls from
		/// adding duplicate listeners.
		/// </summary>
		private UIButton _promoteButton;
		private UIButton _summonSkullsButton;

		// Stars Widget
		private CharacterStarsWidget _starsWidget;
		private CharacterInfoIconsWidget characterInfoIconsWidget;
		
		private ActorDataModel _currentSelection;

		#region Module properties
		private UIManager UiManager => _characterManagementDialog.UiManager;
		private CharacterPreviewWidget charPreviewWidget => _characterManagementDialog.CharacterPreviewWidget;
		#endregion

		#region Init / destroy
		public void Init(CharacterManagementDialog rootDialog, ActorDataModel Actor)
		{
			_characterManagementDialog = rootDialog;

			if (_promoteButton == null)
			{
				_promoteButton = GetButtonByContainerName("PromotionButtonContainer");
				_promoteButton.text = Localize.Text("characterManagement_dialog_button_evolution");
				_promoteButton.onClick.AddListener(OnPromoteClicked);
			}

			if (_summonSkullsButton == null)
			{
				_summonSkullsButton = GetButtonByContainerName("SummonSkullBtnContainer");
				_summonSkullsButton.text = Localize.Text("characterManagement_spirit_skull_summon_btn");
				_summonSkullsButton.onClick.AddListener(OnSummonSkullsClicked);
			}

			// Texts
			TipTitleTxt.text = Localize.Text("characterManagement_spirit_skull_tip_title");
			TipTxt.text = Localize.Text("characterManagement_spirit_skull_tip_text");
			
			_starsWidget = GetWidgetInstance<CharacterStarsWidget>();
			_starsWidget.Init(null, false, false);

			characterInfoIconsWidget = GetWidgetInstance<CharacterInfoIconsWidget>();
			characterInfoIconsWidget.Init(false, false, true);
		}


		public void Destroy()
		{
			if (_promoteButton != null)
			{
				_promoteButton.onClick.RemoveListener(OnPromoteClicked);
			}
		}
		#endregion

		#region Public methods
		public void OnShow()
		{
			gameObject.SetActive(true);

			_characterManagementDialog.MainCharacterListWidget.SetFilterExtensionFunction(FilterExstension);

			//select by index
			IListable listItem = _characterManagementDialog.MainCharacterListWidget.SelectFirstFilteredByIndex(0);

			if (listItem != null)
			{
				ActorDataModel data = ((CharacterIconWidget)listItem).data as ActorDataModel;

				UpdateContent(data);
			}
			else			
			{
				UpdateContent(null);
			}

			_characterManagementDialog.MainCharacterListWidget.SetElementalsToggleVisible(true);
		}
		
		public void OnHide()
		{
			gameObject.SetActive(false);
			
			// Dropping the selection stops a stale hero from surviving into the next OnShow.
			_currentSelection = null;
			_characterManagementDialog.MainCharacterListWidget.SetElementalsToggleVisible(false);
		}

		public void OnHeroSelect(ActorDataModel pActorDataModel, CharacterIconWidget pIconWidget)
		{
			UpdateContent(pActorDataModel);
		}

		/// <summary>
		/// A null actor means the empty state: the preview is hidden, the name and second story
		/// line are cleared, stars and info icons are hidden, and only the summon button is shown.
		/// </summary>
		private void UpdateContent(ActorDataModel pActorDataModel)
		{
			if (pActorDataModel != null)
			{
				charPreviewWidget.Set3DPreview(pActorDataModel);

				_currentSelection = pActorDataModel;

				NameTxt.text = pActorDataModel.Name;

				// Lore keys combine CollectorID with a two-digit index: CollectorID 17 gives
				// "lore_17_01" and "lore_17_02".
				StoryTxt1.text = Localize.Text("lore_" + pActorDataModel.CollectorID + "_" + (1).ToString("D2"));
				StoryTxt2.text = Localize.Text("lore_" + pActorDataModel.CollectorID + "_" + (2).ToString("D2"));

				// The summon button appears only in the empty state, when there is no hero to
				// show.
				_summonSkullsButton.gameObject.SetActive(false);
				
				_starsWidget.transform.parent.gameObject.SetActive(true);
				_starsWidget.ConfigStars(pActorDataModel.Stars, pActorDataModel.Stars, pActorDataModel.Stars);

				characterInfoIconsWidget.transform.parent.gameObject.SetActive(true);
				characterInfoIconsWidget.UpdateData(pActorDataModel);
			}
			else
			{
				charPreviewWidget.HideCurrentPreview();

				NameTxt.text = string.Empty;

				StoryTxt1.text = Localize.Text("characterManagement_spirit_skull_alternate_text");
				StoryTxt2.text = string.Empty;

				_starsWidget.transform.parent.gameObject.SetActive(false);
				characterInfoIconsWidget.transform.parent.gameObject.SetActive(false);

				_summonSkullsButton.gameObject.SetActive(true);
			}

			UpdateButtonStates();
		}

		public bool FilterExstension(object data)
		{
			if (data is ActorDataModel actor)
			{
				return actor.FactionType == EFactionType.Elementals;
			}
			
			return false;			
		}
		#endregion

		#region Private methods
		private void UpdateButtonStates()
		{
			// The button is enabled only for a selected hero that CanPromote. The max-level label
			// appears only when a hero is selected that cannot promote; with no selection the
			// button keeps the evolution label but stays disabled.
			_promoteButton.interactable = _currentSelection != null && _currentSelection.CanPromote();

			if (_currentSelection == null || _currentSelection.CanPromote())
			{
				_promoteButton.text = Localize.Text("characterManagement_dialog_button_evolution");
			}
			else
			{
				_promoteButton.text = Localize.Text("equipmentDialog_maxLevelReached");
			}
		}

		private void OnPromoteClicked()
		{
			if (_currentSelection != null)
			{
				// Passes the selected hero to the root dialog's ShowPromotion.
				_characterManagementDialog.ShowPromotion(_currentSelection);
			}
		}

		private void OnSummonSkullsClicked()
		{
			//show turn table
			UiManager.Show(UiElementNames.GACHA_DIALOG, (RectTransform)null);
		}
		#endregion
	}
}
