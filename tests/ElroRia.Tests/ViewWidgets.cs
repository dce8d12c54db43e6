using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Settings;
using ElroRia.Start;
using TMPro;
using WebGL.Plugins.UI;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Tests
{
	/// <summary>
	/// The engine's part for a view's widgets: a prefab also carries its widget holders (each a named
	/// container and the widget prefab placed in it), which start/ViewPrefabs leaves empty. Build gives
	/// the view's plainest prefab (ViewPrefabs.Build) with the holders that its code looks up by
	/// container name or widget type, as listed in Holders; Register makes it what the client loads
	/// for the path.
	/// </summary>
	public static class ViewWidgets
	{
		/// <summary>The holders of a view or widget class: container name and widget class.</summary>
		public static readonly Dictionary<Type, (string Container, Type Widget)[]> Holders = new Dictionary<Type, (string, Type)[]>
		{
			{ typeof(HeaderWidget), new[] { ("CloseButton", typeof(UIButton)), ("BackButton", typeof(UIButton)), ("HelpButton", typeof(UIButton)) } },
			{ typeof(ErrorPopup), new[] { ("Header", typeof(HeaderWidget)), ("OkButton", typeof(UIButton)), ("CancelButton", typeof(UIButton)) } },
			{ typeof(MainStatusBarPanel), new[] { ("AllianceChat", typeof(AllianceChatNotificationWidget)), ("PlayerProgression", typeof(PlayerProgressionWidget)), ("PlayerXPBar", typeof(PlayerXPBarWidget)), ("Energy", typeof(EnergyWidget)), ("SoftCurrencyContainer", typeof(CurrencyWidget)), ("HardCurrencyContainer", typeof(CurrencyWidget)), ("OmensContainer", typeof(CurrencyWidget)), ("CloseButton", typeof(UIButton)), ("HelpButton", typeof(UIButton)), ("PatchNotesButtonContainer", typeof(UIButton)), ("SettingsButton", typeof(UIButton)) } },
			{ typeof(PlayerProgressionWidget), new[] { ("InvisibleButton", typeof(UIButton)) } },
			{ typeof(LoginPopup), new[] { ("EmailLogin", typeof(EmailLoginWidget)), ("LanguageSelection", typeof(LanguageSelectionWidget)) } },
			{ typeof(EmailLoginWidget), new[] { ("EmailField", typeof(ValidationInputFieldWidget)), ("PasswordField", typeof(ValidationInputFieldWidget)), ("ActionButton", typeof(UIButton)), ("BadActionButton", typeof(UIButton)), ("TextButton", typeof(UIButton)), ("ActionButtonBlueHighlight", typeof(UIButton)), ("FacebookConnectButton", typeof(UIButton)), ("ForgotPasswordButton", typeof(UIButton)) } },
			{ typeof(SettingsPopup), new[] { ("Header", typeof(HeaderWidget)), ("Tabs", typeof(TabbedContentWidgetController)) } },
			{ typeof(TabbedContentWidgetController), new[] { ("GameTab", typeof(GameSettingsWidget)), ("AccountTab", typeof(AccountSettingsWidget)), ("SupportTab", typeof(SupportSettingsWidget)) } },
			{ typeof(GameSettingsWidget), new[] { ("MusicToggle", typeof(UIToggle)), ("SFXToggle", typeof(UIToggle)), ("NotificationsToggle", typeof(UIToggle)), ("GraphicQualityButton", typeof(UIButton)), ("LanguageButton", typeof(UIButton)), ("DownloadButton", typeof(UIButton)) } },
			{ typeof(AccountSettingsWidget), new[] { ("FacebookLogin", typeof(FacebookLoginWidget)), ("EmailLogin", typeof(EmailLoginWidget)), ("SocialConnect", typeof(SocialConnectWidget)) } },
			{ typeof(FacebookLoginWidget), new[] { ("ConnectButton", typeof(UIButton)), ("FacebookConnected", typeof(UIButton)) } },
			{ typeof(SocialConnectWidget), new[] { ("SocialConnectButton", typeof(UIButton)) } },
			{ typeof(SupportSettingsWidget), new[] { ("CustomerSupportButton", typeof(UIButton)), ("FeedbackButton", typeof(UIButton)), ("HelpBookButton", typeof(UIButton)), ("PrivacyPoliceButton", typeof(UIButton)), ("TermsOfUseButton", typeof(UIButton)) } },
			{ typeof(ValidationInputFieldWidget), new[] { ("VisibilityToggle", typeof(UIToggle)) } },
		};

		/// <summary>A component that the widget in a container carries besides its own.</summary>
		private static readonly Dictionary<string, Type> s_extras = new Dictionary<string, Type>
		{
			{ "FacebookConnectButton", typeof(OpenInNewTabButton) },
			{ "ConnectButton", typeof(OpenInNewTabButton) },
		};

		public static void Register(string pPath, string pName, Type pView)
		{
			Resources.Register(pPath, Build(pName, pView));
		}

		public static GameObject Build(string pName, Type pType)
		{
			GameObject lPrefab = ViewPrefabs.Build(pName, pType);
			if (typeof(UIToggle).IsAssignableFrom(pType))
			{
				lPrefab.AddComponent<Toggle>();
			}
			else if (typeof(UIButton).IsAssignableFrom(pType))
			{
				lPrefab.AddComponent<Button>();
			}
			foreach (TMP_InputField lInput in lPrefab.GetComponentsInChildren<TMP_InputField>(true))
			{
				lInput.placeholder = new GameObject("Placeholder", typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>();
				lInput.placeholder.transform.SetParent(lInput.transform, false);
			}
			(string Container, Type Widget)[] lHolders;
			if (Holders.TryGetValue(pType, out lHolders))
			{
				Component lView = lPrefab.GetComponent(pType);
				foreach ((string Container, Type Widget) lHolder in lHolders)
				{
					GameObject lContainer = new GameObject(lHolder.Container);
					lContainer.transform.SetParent(lPrefab.transform, false);
					GameObject lWidget = Build(lHolder.Widget.Name, lHolder.Widget);
					Type lExtra;
					if (s_extras.TryGetValue(lHolder.Container, out lExtra))
					{
						lWidget.AddComponent(lExtra);
					}
					// A widget prefab is an active asset: its copies wake as they are made, wherever they go.
					Resources.Register("ViewWidgets/" + pName + "/" + lHolder.Container, lWidget);
					lWidget.SetActive(true);
					bool lIsButton = typeof(UIButton).IsAssignableFrom(lHolder.Widget);
					WidgetHolder lEntry = lIsButton ? new ButtonWidgetHolder() : new WidgetHolder();
					lEntry.WidgetPrefab = (UIWidgetPrefab)lWidget.GetComponent(lHolder.Widget);
					lEntry.Container = (RectTransform)lContainer.transform;
					object lList = lView.GetType().GetField(lIsButton ? "ButtonWidgetHolders" : "WidgetHolders").GetValue(lView);
					lList.GetType().GetMethod("Add").Invoke(lList, new object[] { lEntry });
				}
			}
			return lPrefab;
		}
	}
}
