using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Start;
using TrackingServer;
using UnityEngine.SceneManagement;
using Xunit;

namespace ElroRia.Tests
{
	[Collection("Engine")]
	public class TutorialJobTests
	{
		/// <summary>The client funnel's steps tracked since pFirst.</summary>
		private static List<string> Steps(int pFirst)
		{
			return TrackingInbox.Received.Skip(pFirst).Select(p => p.Value).OfType<Elroria.Core.Tracking.ClientFunnel>().Select(e => e.Gamestate_name).ToList();
		}

		/// <summary>The player's tap on the advisor's ActionButton, once the advisor of pTrigger speaks.</summary>
		private static void CloseAdvisor(int pFirst, string pTrigger)
		{
			GameStart.RunUntil(() => Steps(pFirst).Contains("Advisor|" + pTrigger + "|0|0"), 30);
			Taps.Click("ActionButton");
		}

		/// <summary>
		/// A new player who doesn't skip plays the first battle (its advisors closed by their
		/// ActionButton) to its end and goes Home by the end panel's HomeButton.
		/// </summary>
		[Fact]
		public void FirstBattlePlayedToItsEndGoesHome()
		{
			int lFirst = TrackingInbox.Received.Count;
			GameStart.Online();
			CloseAdvisor(lFirst, "FirstFight_Wave_1_Intro");
			CloseAdvisor(lFirst, "Opt_FirstFight_Wave_1_SkillAdvise");
			CloseAdvisor(lFirst, "FirstFight_Wave_1_Win");
			GameStart.RunUntil(() => Steps(lFirst).Contains("HOME_SCREEN_LOADING_START"), 30);
			Taps.Click("HomeButton");
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectOfType<HomeController>() != null, 30);
			Assert.DoesNotContain("BATTLE_TITANS_SKIPPED", Steps(lFirst));
		}

		/// <summary>
		/// The Camp advisor shows at a new player's first Home; its ActionButton (FirstBattleToHome's tap)
		/// closes it, the tutorial ends and its state reaches the server; the next start goes straight Home.
		/// </summary>
		[Fact]
		public void CampAdvisorEndsTheTutorialAndTheNextStartGoesHome()
		{
			int lFirst = TrackingInbox.Received.Count;
			GameStart.Online();
			bool lSaved = false;
			GameStart.Get<AccountCallbacks>().OnSetPropertiesSuccessCallback.AddListener(() => lSaved = true);
			GameStart.FirstBattleToHome();
			GameStart.RunUntil(() => lSaved);
			Assert.Contains("Advisor|Camp|CLOSED", Steps(lFirst));
			Assert.Contains("TUTORIAL_END", Steps(lFirst));
			GameStart.Reload();
			GameStart.RunUntil(() => SceneManager.GetActiveScene().name == SceneConstants.HOME || SceneManager.GetActiveScene().name == "intro_cinematic", 30);
			Assert.Equal(SceneConstants.HOME, SceneManager.GetActiveScene().name);
		}
	}
}
