using System;
using System.Linq;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.OfflineMode.Config;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Initialization;
using System.Diagnostics;
using System.IO;
using System.Threading;
using ElroRia.Hellraiser.Core.Config;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.Start;
using strange.extensions.context.impl;
using ElroRia.Hellraiser.Levels.Common.Constants;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace ElroRia.Tests
{
	/// <summary>
	/// Starts the program as start/ does: a new server stand-in (in this process, on a free port that the
	/// client's local server setting names), a fresh data folder, the Init scene's root objects, then
	/// the engine's frames until the client has connected, logged in, received its data and loaded the
	/// scene it goes on to.
	/// </summary>
	public static class GameStart
	{
		private static GameServer.Server s_server;

		public static MVCSContext Context { get; private set; }

		/// <summary>The server stand-in of the last Online().</summary>
		public static GameServer.Server Server { get { return s_server; } }

		public static MVCSContext Online()
		{
			Reset();
			HellraiserContext.StartBot = false;
			// A new server each time: no account of an earlier test is known.
			if (s_server != null)
			{
				s_server.Stop();
			}
			s_server = new GameServer.Server { AssetFileServerUrl = new Uri(Path.Combine(AppContext.BaseDirectory, "assets") + Path.DirectorySeparatorChar).AbsoluteUri };
			s_server.Start(0);
			Environment.SetEnvironmentVariable("ELRORIA_LOCAL_SERVER_PORT", s_server.Port.ToString());
			Environment.SetEnvironmentVariable("ELRORIA_DATA", Directory.CreateTempSubdirectory("elroria").FullName);
			Servers.DEFAULT_SERVER_ID = Servers.LOCAL_SERVER;
			InitScene.Build(false);
			Context = (MVCSContext)UnityEngine.Object.FindObjectOfType<HellraiserContextView>().context;
			bool lConnected = false;
			Get<ServerConnectionCallbacks>().OnConnectionComplete += () => lConnected = true;
			RunUntil(() => lConnected);
			// The scene that the start goes on to (the intro for a new player) has loaded.
			RunUntil(() => SceneManager.GetActiveScene().name != SceneConstants.INIT);
			return Context;
		}

		/// <summary>
		/// The client's own reset tears an earlier game down (its context, registries and modules), as
		/// before a new start; then the engine drops every object.
		/// </summary>
		public static void Reset()
		{
			new GameObject("Start").AddComponent<StartController>();
			EngineLoop.Reset();
		}

		/// <summary>As Online(), with the offline context view (the client's fake replies, no server) and the asset files as the client's streaming assets.</summary>
		public static MVCSContext Offline()
		{
			Reset();
			Environment.SetEnvironmentVariable("ELRORIA_DATA", Directory.CreateTempSubdirectory("elroria").FullName);
			Environment.SetEnvironmentVariable("ELRORIA_STREAMING_ASSETS", Path.Combine(AppContext.BaseDirectory, "assets"));
			InitScene.Build(true);
			Context = (MVCSContext)UnityEngine.Object.FindObjectOfType<OfflineHellraiserContextView>().context;
			bool lConnected = false;
			Get<ServerConnectionCallbacks>().OnConnectionComplete += () => lConnected = true;
			RunUntil(() => lConnected);
			return Context;
		}

		/// <summary>
		/// A new player's way Home: the intro, then the first battle, whose skip button (on the battle's
		/// skip panel, once initialized) the player presses; until Home has loaded. There the Camp advisor
		/// speaks: its ActionButton closes it, and the quest popup that follows (a player with a quest) is closed.
		/// </summary>
		public static void FirstBattleToHome()
		{
			bool lHomeLoaded = false;
			Get<GeneralCallbacks>().HomeLoaded.AddListener(() => lHomeLoaded = true);
			CombatModel lCombat = Get<CombatModel>();
			Func<UIButton> lSkipButton = () => !lCombat.HasCombatStarted ? null : UnityEngine.Object.FindObjectsOfType<AViewController>().Where(v => v.GetType().Name == "SkipPanel" && v.IsInitialized).Select(v => v.GetButtonByContainerName("SkipButton")).FirstOrDefault();
			RunUntil(() => lSkipButton() != null, 30);
			lSkipButton().onClick.Invoke();
			RunUntil(() => lHomeLoaded && UnityEngine.Object.FindObjectOfType<HomeController>() != null, 30);
			CloseAdvisor();
			if (Get<ElroRia.Hellraiser.Quests.Models.ActiveQuestManager>().GetCurrentActiveQuest() != null)
			{
				RunUntil(() => Get<UIManager>().GetUIView(UiElementNames.INTRO_QUEST_POPUP)?.IsInitialized == true);
				Taps.Click("closeButton");
				RunUntil(() => !Get<UIManager>().IsVisible(UiElementNames.INTRO_QUEST_POPUP));
			}
		}

		/// <summary>The player's tap on the ActionButton of the advisor speaking over the view, until it has closed.</summary>
		public static void CloseAdvisor()
		{
			UIManager lUi = Get<UIManager>();
			RunUntil(() => lUi.GetUIView(UiElementNames.ADVISOR_BUBBLE_OVERLAY)?.IsInitialized == true);
			Taps.Click("ActionButton");
			RunUntil(() => !lUi.IsVisible(UiElementNames.ADVISOR_BUBBLE_OVERLAY));
		}

		/// <summary>
		/// The client's own reload: the reset scene's controller tears the game down and loads the Init
		/// scene, whose root objects the engine builds (pAfterInitScene runs then); returns the new
		/// context as soon as its view has woken, before it connects. With pBot, as the start's --bot,
		/// the new context also sets up its bot.
		/// </summary>
		public static MVCSContext Reload(Action pAfterInitScene = null, bool pBot = false)
		{
			HellraiserContext.StartBot = pBot;
			UnityAction<Scene, LoadSceneMode> lAfterInit = (pScene, pMode) =>
			{
				if (pScene.name == SceneConstants.INIT && pAfterInitScene != null) pAfterInitScene();
			};
			SceneManager.sceneLoaded += lAfterInit;
			try
			{
				new GameObject("Start").AddComponent<StartController>();
				HellraiserContextView lView = null;
				RunUntil(() => (lView = UnityEngine.Object.FindObjectOfType<HellraiserContextView>()) != null && lView.context != Context);
				return Context = (MVCSContext)lView.context;
			}
			finally
			{
				SceneManager.sceneLoaded -= lAfterInit;
			}
		}

		public static T Get<T>()
		{
			return Context.injectionBinder.GetInstance<T>();
		}

		/// <summary>Runs frames until pDone holds; fails after pSeconds.</summary>
		public static void RunUntil(Func<bool> pDone, int pSeconds = 15)
		{
			Stopwatch lWatch = Stopwatch.StartNew();
			while (!pDone())
			{
				if (lWatch.Elapsed.TotalSeconds > pSeconds)
				{
					throw new TimeoutException("The client did not get there in " + pSeconds + " s.");
				}
				EngineLoop.RunFrame();
				Thread.Sleep(1);
			}
		}
	}
}
