using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Start;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace ElroRia.Tests
{
	/// <summary>The help book: its menu of categories and items, opened on the item that the opener names.</summary>
	[Collection("Engine")]
	public class HelpBookJobTests
	{
		/// <summary>
		/// The support tab's HelpBookButton opens it on the introduction, an item button of another category
		/// shows that item (its untranslated key, its blank graphic); the status bar's HelpButton over the
		/// hero dialog opens it on the heroes' item.
		/// </summary>
		[Fact]
		public void TheHelpBookOpensOnItsOpenersItemAndAnItemButtonShowsThatItem()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			GameStart.RunUntil(() => Object.FindObjectOfType<HomePanel>().IsInitialized);
			UIManager lUi = GameStart.Get<UIManager>();
			List<string> lErrors = new List<string>();
			Application.logMessageReceived += (pCondition, pStackTrace, pType) => { if (pType == LogType.Error || pType == LogType.Exception) lErrors.Add(pCondition); };
			Func<AViewController> lHelp = () => lUi.GetUIView(UiElementNames.HELP_DIALOG);
			Func<string, Transform> lPart = pName => lHelp().transform.Find(pName);
			Taps.Click("SettingsButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.SETTINGS_POPUP)?.IsInitialized == true);
			Taps.Click("myButtonPrefab(Clone)#3");
			Taps.Click("HelpBookButton");
			GameStart.RunUntil(() => lHelp()?.IsInitialized == true);
			string lIntroduction = lPart("contentTitle").GetComponent<TextMeshProUGUI>().text;
			Taps.Click("Relics_Upgrade");
			Assert.Equal(new[] { "Introduction_Introduction_Title", "Relics_Upgrade_Title", "Relics_Upgrade_Content" }, new[] { lIntroduction, lPart("contentTitle").GetComponent<TextMeshProUGUI>().text, lPart("contentContent").GetComponent<TextMeshProUGUI>().text });
			Assert.Equal(1, lPart("graphicContainer").childCount);

			AViewController lFirst = lHelp();
			Taps.Click("CloseButton");
			Taps.Click("HeroesButton");
			GameStart.RunUntil(() => lUi.GetUIView(UiElementNames.CHARACTER_MANAGEMENT_DIALOG)?.IsInitialized == true);
			GameStart.CloseAdvisor();
			Taps.Click("HelpButton");
			GameStart.RunUntil(() => lHelp() != lFirst && lHelp()?.IsInitialized == true);

			Assert.Equal("Heroes_Heroes_Title", lPart("contentTitle").GetComponent<TextMeshProUGUI>().text);
			Assert.Empty(lErrors);
		}
	}
}
