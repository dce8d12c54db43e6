/*
 * Runs the status bar shown over the home screen and over dialogs, holding the close, help,
 * settings and patch-notes buttons, a title, an XP bar, energy and three currency widgets.
 * Initialize creates and wires the widgets and subscribes to the UI manager's open and close-all
 * events. When a view on the Dialogs layer opens, the bar takes on that view's
 * BarDisplayInformation and shows the close button. When all views close, SetHomeStatus returns to
 * the bar's own information. SetDisplayingInformations turns one BarDisplayInformationVO into the
 * visibility and content of the widgets.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Panels.Home
{
	using System.Collections.Generic;
	using UnityEngine;
	using TMPro;
	using WebSocketSharp;
	using Hellraiser.UserInterfaces.Common.Components;
	using RockyCore.UserInterfaces.Views;
	using Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
	using Hellraiser.UserInterfaces.Widgets.Alliance;
	using Hellraiser.UserInterfaces.Common.Enums;
	using Hellraiser.UserInterfaces.Dialogs.HelpDialog;


	public class MainStatusBarPanel : RockyCore.UserInterfaces.Views.AViewController<ElroRia.Hellraiser.Home.Controllers.MainStatusBarPanelVO>
	{
		#region Unity serializables 

		[SerializeField]
		private TextMeshProUGUI txtDialogTitle;
		#endregion

		#region Variables

		/// <summary>
		/// Buttons resolved by container name in Initialize; those strings must match the
		/// hierarchy.
		/// </summary>
		ElroRia.UserInterface.Widgets.UIButton btnClose;
		ElroRia.UserInterface.Widgets.UIButton btnHelp;
		ElroRia.UserInterface.Widgets.UIButton btnSettings;
		ElroRia.UserInterface.Widgets.UIButton btnPatchNotes;

		private AllianceChatNotificationWidget allianceChatNotificationWidget;
		private PlayerProgressionWidget playerProgressionWidget;
		#endregion

		#region Injections

		[Inject]
		public ElroRia.RockyCore.AccountHandling.Models.AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Callbacks.AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Energy.Models.EnergyModel EnergyModel { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Account.Models.CashModel CashModel { get; set; }

		[Inject]
		public ElroRia.RockyCore.ProtobufNet.Commands.SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Helpers.Utils.PlayerXPHelper PlayerXPHelper { get; set; }

		[Inject]
		public ElroRia.Hellraiser.Quests.Models.ActiveQuestManager ActiveQuestManager { get; set; }

		private PlayerXPBarWidget playerXpBarWidget;
		private EnergyWidget energyWidget;
		/// <summary>
		/// The soft, hard and omens container widgets, in that order; ShowCurrencies fills them by
		/// position, not by container name.
		/// </summary>
		private List<CurrencyWidget> _currencyWidgets = new List<CurrencyWidget>();
		#endregion

		public override void Initialize()
		{
			this.allianceChatNotificationWidget = this.GetWidgetInstance<AllianceChatNotificationWidget>();
			this.allianceChatNotificationWidget.Initialize(AccountDataModel.AllianceModel, UiManager);

			btnClose = GetButtonByContainerName("CloseButton");
            btnHelp = GetButtonByContainerName("HelpButton");
            btnPatchNotes = GetButtonByContainerName("PatchNotesButtonContainer");
			btnSettings = GetButtonByContainerName("SettingsButton");

			playerProgressionWidget = this.GetWidgetInstance<PlayerProgressionWidget>();
            playerProgressionWidget.Initialize(AccountCallbacks, AccountDataModel, ActiveQuestManager, SendProtoNetMessageSignal, UiManager, PlayerXPHelper);

			playerXpBarWidget = this.GetWidgetInstance<PlayerXPBarWidget>();
			// Initialized with fixed values here; InitializePlayerXpBar later calls the same
			// Initialize with the level and XP the caller supplies.
			this.playerXpBarWidget.Initialize(1, 1, 1, false);

			this.btnClose.onClick.AddListener(OnCloseClicked);
			this.btnHelp.onClick.AddListener(OnHelpClick);
            this.btnPatchNotes.onClick.AddListener(OnPatchNotesClick);
			this.btnSettings.onClick.AddListener(OnSettingsClicked);

			// These C# events still reach the panel while its GameObject is inactive, which lets
			// SetDisplayingInformations hide the bar and later show it again.
			UiManager.OnCloseAllViews += OnCloseAllViews;
			UiManager.OnOpenView += OnOpenView;

			// Energy widget
			this.energyWidget = this.GetWidgetInstance<EnergyWidget>();
			this.energyWidget.Initialize(this.AccountCallbacks, this.EnergyModel, this.UiManager, EEnergyType.AdventureMode);

			CurrencyWidget softCurrencyWidget = GetWidgetByContainerName<CurrencyWidget>("SoftCurrencyContainer");
			// The type id passed here sets each widget's first currency; ShowCurrencies may change
			// it through UpdateCurrencyType.
			softCurrencyWidget.Initialize(CashModel, UiManager, 1);
			_currencyWidgets.Add(softCurrencyWidget);

			CurrencyWidget hardCurrencyWidget = GetWidgetByContainerName<CurrencyWidget>("HardCurrencyContainer");
			hardCurrencyWidget.Initialize(CashModel, UiManager, 2);
			_currencyWidgets.Add(hardCurrencyWidget);

			CurrencyWidget omensCurrencyWidget = GetWidgetByContainerName<CurrencyWidget>("OmensContainer");
			omensCurrencyWidget.Initialize(CashModel, UiManager, 21);
			_currencyWidgets.Add(omensCurrencyWidget);

			// Starts in the home state, with the close button hidden and the bar configured from
			// this panel's own BarDisplayInformation.
			SetHomeStatus();
		}


		protected override void OnDestroy()
		{
			// Unsubscribes only when Initialize ran, since that is where the subscriptions are
			// made.
			if (this.isInitialized)
			{
				UiManager.OnCloseAllViews -= OnCloseAllViews;
				UiManager.OnOpenView -= OnOpenView;
			}

			base.OnDestroy();
		}

		void OnSettingsClicked()
		{
			UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.SETTINGS_POPUP);
		}

		void OnHelpClick()
		{
			// Help goes to the top view's own OnPressHelp; the introduction help dialog opens only
			// when no view is on top.
			ElroRia.RockyCore.UserInterfaces.Views.AViewController view = UiManager.GetTopView();
			if (view != null)
			{
				view.OnPressHelp();
			}
			else
			{
				UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.HELP_DIALOG,
					new ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog.HelpDialogVO(ElroRia.Hellraiser.UserInterfaces.Common.Enums.EHelpPanel.Introduction_Introduction)
				);
			}
		}

		void OnPatchNotesClick()
		{
			UiManager.Show(ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated.UiElementNames.PATCH_NOTE_POPUP);
		}

		void OnCloseClicked()
		{
			UiManager.TryToRemoveTopView();
		}

		void OnCloseAllViews()
		{
			SetHomeStatus();
		}

		void OnOpenView(RockyCore.UserInterfaces.Views.AViewController view)
		{
			// Show close button if a dialog is open that is not an overlay
			if (view.Layer == RockyCore.UserInterfaces.Enums.ELayerName.Dialogs)
			{
				this.btnClose.SetParentActive(true);
				// The dialog's bar information replaces the current one; views on other layers
				// leave the bar as it is.
				SetDisplayingInformations(view.BarDisplayInformation);
			}
		}

		void SetHomeStatus()
		{
			this.btnClose.SetParentActive(false);
			SetDisplayingInformations(this.BarDisplayInformation);
		}

		protected void SetDisplayingInformations(BarDisplayInformationVO barDisplayInformation)
		{
			// Null information leaves every widget as it was, including whether the bar itself is
			// visible.
			if (barDisplayInformation == null)
			{
				return;
			}

			// The collection map button flag controls the player progression widget.
			playerProgressionWidget.SetParentActive(barDisplayInformation.ShowCollectionMapButton);

			// Help is hidden exactly when the help target is the introduction panel.
			this.btnHelp.SetParentActive(!(barDisplayInformation.HelpPanelToOpen == EHelpPanel.Introduction_Introduction));

			this.btnSettings.SetParentActive(barDisplayInformation.ShowSettingsButton);

			this.btnPatchNotes.SetParentActive(barDisplayInformation.ShowPatchNotesButton);

			// A null or empty key hides the title instead of localizing it.
			if (!barDisplayInformation.TitleLocaKey.IsNullOrEmpty())
			{
				this.txtDialogTitle.gameObject.SetActive(true);
				this.txtDialogTitle.text = global::Core.Localization.Localize.Text(barDisplayInformation.TitleLocaKey);
			}
			else
			{
				this.txtDialogTitle.gameObject.SetActive(false);
			}

			ShowCurrencies(barDisplayInformation.CurrencyIdsToDisplay);

			this.playerXpBarWidget.SetParentActive(barDisplayInformation.ShowPlayerXpBar);

			// Applied last; when false, the whole bar, close button included, stays hidden until a
			// later call sets it true.
			this.gameObject.SetActive(barDisplayInformation.IsBarVisible);
		}

		public void InitializePlayerXpBar(long playerLevel, long pCurrentXP, long nextLevelXP)
		{
			this.playerXpBarWidget.Initialize(playerLevel, pCurrentXP, nextLevelXP, false);
		}
		public void UpdatePlayerXpBar(long pStartLevel, long pEndLevel, long pNewXP, long pOldXP, long pNextLevelXP, Vector3 pCollectPosition)
		{
			// Animations are parented to the bar's transform, which the cast requires to be a
			// RectTransform.
			this.playerXpBarWidget.SetAnimationParent((RectTransform)this.transform);
			this.playerXpBarWidget.UpdateXPBar(pStartLevel, pEndLevel, pNewXP, pOldXP, pNextLevelXP, pCollectPosition);
		}

		/// <summary>
		/// Same as the overload above, without a collect position.
		/// </summary>
		public void UpdatePlayerXpBar(long pStartLevel, long pEndLevel, long pNewXP, long pOldXP, long pNextLevelXP)
		{
			this.playerXpBarWidget.SetAnimationParent((RectTransform)this.transform);
			this.playerXpBarWidget.UpdateXPBar(pStartLevel, pEndLevel, pNewXP, pOldXP, pNextLevelXP);
		}

		public void ShowCurrencies(System.Collections.Generic.List<int> currencyIds)
		{
			// Every currency widget is hidden first, so slots this call leaves unused stay hidden.
			for (int i = 0; i < _currencyWidgets.Count; ++i)
			{
				_currencyWidgets[i].SetParentActive(false);
			}

			bool showEnergy = false;
			int currencyWidgetIndex = 0;
			for (int i = 0; i < currencyIds.Count; ++i)
			{
				// -1 stands for energy: it shows the energy widget and takes no currency slot.
				if (currencyIds[i] == -1)
				{
					showEnergy = true;
					continue;
				}
				// Only three currency widgets exist, so more than three non-energy ids trip this
				// assert.
				Debug.Assert(currencyWidgetIndex < _currencyWidgets.Count,
					string.Format("In {0} something went wrong, _currencyWidgets do not handle this case", this));

				// Slots are filled in list order: ids [1, -1, 21] put type 1 in the first widget
				// and type 21 in the second, leave the third hidden and show energy.
				_currencyWidgets[currencyWidgetIndex].SetParentActive(true);
				_currencyWidgets[currencyWidgetIndex].UpdateCurrencyType(currencyIds[i]);
				++currencyWidgetIndex;
			}

			this.energyWidget.SetParentActive(showEnergy);
		}
	}
}
