/*
 * Each test starts the client and shows a view whose prefab is named apart from its class, through
 * the path the client itself uses: a console command, the UIManager or a factory. A test then
 * waits until the view is initialized, or until the created object carries the expected component.
 */
using System.Linq;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.StageIntro;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Factories;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using Opencoding.CommandHandlerSystem;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>Views whose prefab is named apart from their class, loaded where the client shows them.</summary>
	[Collection("Engine")]
	public class ViewNamesJobTests
	{
		[Fact]
		public void TheAllianceSeasonShowsItsIconAtHome()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();

			// The console's fake season, as the server's season event would add it.
			CommandHandlers.Execute("FakeAllianceSeason 86400 600 3600 10");

			// The test passes once the season icon is initialized at Home; it fails only by the
			// wait running out.
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectsOfType<SpecialOfferIcon>().Any(i => i.name == UiElementNames.ALLIANCE_SEASON_ICON.name && i.IsInitialized));
		}

		[Fact]
		public void TheStageIntroOpensAndClosesAndTheSkillsPanelLoads()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();

			// The intro is opened in PvP mode.
			AViewController lIntro = lUi.Show(UiElementNames.STAGE_INTRO, new StageIntroPopupVO(ECombatMode.PVP));
			GameStart.RunUntil(() => lIntro.IsInitialized);
			// The typed lookup returns the same instance that was shown.
			Assert.Same(lIntro, lUi.GetUIView<StageIntroPopup>(UiElementNames.STAGE_INTRO));
			lIntro.Close();
			GameStart.RunUntil(() => !lIntro);

			// The factory builds the skills panel directly, without the UIManager.
			Assert.NotNull(new SkillsPanelFactory().CreateGO(UiElementNames.SKILLS_PANEL).GetComponent<SkillPanel>());
		}

		[Fact]
		public void AHerosAchievementsDetailsOpenAsTheCollectionMapOpensThem()
		{
			GameStart.Online();
			UIManager lUi = GameStart.Get<UIManager>();
			// This takes the first hero's collector id, so the inventory must hold at least one
			// hero.
			string lHero = GameStart.Get<HeroesInventoryModel>().GetHeroes()[0].CollectorID;

			AViewController lPopup = lUi.Show(UiElementNames.CHARACTER_ACHIEVEMENTS_DETAILS_POPUP, new CharacterAchievementsDetailPopupVO(lHero, UiElementNames.COLLECTION_MAP_DIALOG));
			GameStart.RunUntil(() => lPopup.IsInitialized);
			Assert.Same(lPopup, lUi.GetUIView<CharacterAchievementsDetailPopup>(UiElementNames.CHARACTER_ACHIEVEMENTS_DETAILS_POPUP));
		}
	}
}
