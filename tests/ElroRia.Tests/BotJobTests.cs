using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Start;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The bot's shipped tests, chosen in its popup.</summary>
	[Collection("Engine")]
	public class BotJobTests
	{
		[Fact]
		public void BotPlaysItsPlaythroughTestChosenByItsToggleToItsEnd()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			BotLogger.CurrentLog = string.Empty;
			GameStart.Reload(pBot: true);
			// The popup's toggle of the second shipped test, then a new bot, as the player taps them once it shows.
			GameStart.RunUntil(() => GameStart.Get<AccountDataModel>().AccountDataVo != null && GameObject.Find("Playthrough") != null);
			Taps.Click("Playthrough");
			Taps.Click("randomButton");

			GameStart.RunUntil(() => EngineLoop.HasQuit, 120);
			Assert.Contains("CheatCharacters :: Success", BotLogger.CurrentLog);
			Assert.Contains("StartPvPCombat :: Combat end", BotLogger.CurrentLog);
			Assert.Contains("StartPvECombat :: Combat end", BotLogger.CurrentLog);
			Assert.Contains("UpgradeEquipment :: Success", BotLogger.CurrentLog);
			Assert.Contains("OpenEquipmentManagementDialog :: End", BotLogger.CurrentLog);
			Assert.Contains("Playthrough done", BotLogger.CurrentLog);
			Assert.DoesNotContain("[Exception]", BotLogger.CurrentLog);
		}
	}
}
