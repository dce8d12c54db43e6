using System;
using System.IO;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Console.Commands;
using ElroRia.Hellraiser.Console.Signals;
using ElroRia.Hellraiser.FPSCounter;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Strange.Extensions.Context;
using Opencoding.CommandHandlerSystem;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>The tools around the game: the typed console, the player's preferences and the FPS counter.</summary>
	[Collection("Engine")]
	public class ToolsServicesTests
	{
		/// <summary>A console handler with no commands of its own, in the place of the game's one.</summary>
		class NoCommands : ITouchConsoleCommandHandler { }

		/// <summary>Binds the console's init signal to its command, as the game's configuration does.</summary>
		class ConsoleContext : SignalMVCSContext
		{
			public ConsoleContext(MonoBehaviour pView) : base(pView) { }

			protected override void mapBindings()
			{
				injectionBinder.Bind<ITouchConsoleCommandHandler>().To<NoCommands>().ToSingleton();
				injectionBinder.Bind<InitTouchConsoleSignal>().ToSingleton();
				commandBinder.Bind<InitTouchConsoleSignal>().To<InitTouchConsoleCommand>();
				injectionBinder.Bind<SwitchStatsVisibilitySignal>().ToSingleton();
				commandBinder.Bind<SwitchStatsVisibilitySignal>().To<SwitchStatsVisibilityCommand>();
			}
		}

		private static ConsoleContext Launch()
		{
			ContextView lView = new GameObject("Root").AddComponent<ContextView>();
			ConsoleContext lContext = new ConsoleContext(lView);
			lView.context = lContext;
			return lContext;
		}

		[Fact]
		public void StatsSignalShowsTheMeasuredFramesPerSecond()
		{
			EngineLoop.Reset();
			Things.Bind(new TrackingModel());
			try
			{
				GameObject lDebug = new GameObject("StatsDebug");
				GameObject lOverlay = new GameObject("Stats");
				lOverlay.transform.SetParent(lDebug.transform, false);
				lOverlay.SetActive(false);
				StatsComponent lStats = lOverlay.AddComponent<StatsComponent>();
				lStats.FpsCounterText = lOverlay.AddComponent<Text>();
				lStats.TotalMemoryText = lOverlay.AddComponent<Text>();
				lStats.FreeMemoryText = lOverlay.AddComponent<Text>();
				lStats.UsedMemoryText = lOverlay.AddComponent<Text>();
				lDebug.AddComponent<StatsDebugController>();
				ConsoleContext lContext = Launch();

				lContext.injectionBinder.GetInstance<SwitchStatsVisibilitySignal>().Dispatch();
				for (int i = 0; i < 10; i++) EngineLoop.RunFrame();

				Assert.True(lOverlay.activeSelf);
				// The engine stand-in's frames last 1/30 s each.
				Assert.Equal(30f.ToString("F2"), lStats.FpsCounterText.text);
			}
			finally
			{
				Things.UnbindAll();
				EngineLoop.Reset();
			}
		}

		[Fact]
		public void PreferenceTypedAtTheConsoleIsSavedAndReadAfterARestart()
		{
			string lData = Path.Combine(Path.GetTempPath(), "elroria-tools-" + Guid.NewGuid().ToString("N"));
			string lOldData = Environment.GetEnvironmentVariable("ELRORIA_DATA");
			Environment.SetEnvironmentVariable("ELRORIA_DATA", lData);
			try
			{
				EngineLoop.Reset();
				Things.Bind<IAccountPreferenceModel>(new PreferenceModel());
				ConsoleContext lContext = Launch();
				lContext.injectionBinder.GetInstance<InitTouchConsoleSignal>().Dispatch();

				Assert.True(CommandHandlers.Execute("Prefs_SetString AccountLanguage de-DE"));
				Assert.True(CommandHandlers.Execute("Prefs_Save"));
				// A key the preferences do not know reaches no handler and stores nothing.
				Assert.False(CommandHandlers.Execute("Prefs_SetString NoSuchKey x"));

				EngineLoop.Reset();
				Assert.Equal("de-DE", new PreferenceModel().GetString(EPreferenceKey.AccountLanguage));
			}
			finally
			{
				Things.UnbindAll();
				EngineLoop.Reset();
				Environment.SetEnvironmentVariable("ELRORIA_DATA", lOldData);
			}
		}
	}
}
