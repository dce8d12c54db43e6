/*
 * Builds a small StrangeIoC context on a fresh ContextView and checks how its bindings behave. The
 * cases are a start sequence paused by a retained command, a start binding that runs only once, a
 * command that runs when the view is destroyed, signal payloads injected into commands, and a
 * named binding kept apart from the singleton. Every command writes to the injected Journal
 * singleton, so each test reads the order of execution from Entries. Each test destroys its root
 * GameObject at the end, which the first test shows runs ShutdownCommand.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Combat.Feedback.VOs;
using ElroRia.RockyCore.Strange.Extensions.Context;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	/// <summary>A small context on the client's SignalMVCSContext, with test-local commands.</summary>
	[Collection("Engine")]
	public class StrangeTests
	{
		public class Journal
		{
			public readonly List<string> Entries = new List<string>();
		}

		class HoldingCommand : Command
		{
			/// <summary>
			/// Holds the most recently executed instance so a test can call Release on it; Retain
			/// keeps the sequence from moving on to NextCommand until then.
			/// </summary>
			public static HoldingCommand Held;
			[Inject] public Journal Journal { get; set; }
			public override void Execute() { Journal.Entries.Add("hold"); Retain(); Held = this; }
		}

		class NextCommand : Command
		{
			[Inject] public Journal Journal { get; set; }
			public override void Execute() { Journal.Entries.Add("next"); }
		}

		class ShutdownCommand : Command
		{
			[Inject] public Journal Journal { get; set; }
			public override void Execute() { Journal.Entries.Add("shutdown"); }
		}

		class PopupSignal : Signal<DamagePopupVO>
		{
		}

		class PopupCommand : Command
		{
			[Inject] private Journal _journal = null;
			/// <summary>
			/// Filled from the PopupSignal's argument, so a dispatch with a Damage of 12 writes
			/// "popup 12".
			/// </summary>
			[Inject] public DamagePopupVO Popup { get; set; }
			public override void Execute() { _journal.Entries.Add("popup " + Popup.Damage); }
		}

		class TestContext : SignalMVCSContext
		{
			public TestContext(MonoBehaviour view) : base(view) { }

			protected override void mapBindings()
			{
				injectionBinder.Bind<Journal>().ToSingleton();
				// A second Journal under the name "spare". Unnamed requests still get the
				// singleton, so this one stays empty.
				injectionBinder.Bind<Journal>().ToValue(new Journal()).ToName("spare");
				// Once drops the binding after its first run, so the first test's second
				// AppStartSignal dispatch adds nothing.
				CommandBinder.Bind<AppStartSignal>().InSequence().To<HoldingCommand>().To<NextCommand>().Once();
				CommandBinder.Bind<AppShutdownSignal>().To<ShutdownCommand>();
				CommandBinder.Bind<PopupSignal>().To<PopupCommand>();
			}
		}

		/// <summary>
		/// The first test expects "hold" to be written by the time this returns, so the start
		/// sequence has already run up to HoldingCommand.
		/// </summary>
		private static TestContext Launch(out ContextView pView)
		{
			pView = new GameObject("Root").AddComponent<ContextView>();
			TestContext lContext = new TestContext(pView);
			pView.context = lContext;
			return lContext;
		}

		[Fact]
		public void StartSequenceWaitsForRetainedCommandAndRunsOnce()
		{
			TestContext lContext = Launch(out ContextView lView);
			List<string> lEntries = lContext.injectionBinder.GetInstance<Journal>().Entries;
			Assert.Equal(new[] { "hold" }, lEntries);

			HoldingCommand.Held.Release();
			Assert.Equal(new[] { "hold", "next" }, lEntries);

			lContext.injectionBinder.GetInstance<AppStartSignal>().Dispatch();
			Object.DestroyImmediate(lView.gameObject);
			Assert.Equal(new[] { "hold", "next", "shutdown" }, lEntries);
		}

		[Fact]
		public void CommandsGetSignalArgumentsAndSingletonsWhileNamedBindingsStayApart()
		{
			TestContext lContext = Launch(out ContextView lView);
			lContext.injectionBinder.GetInstance<PopupSignal>().Dispatch(new DamagePopupVO(default, Vector3.zero, 12f, null));

			Journal lJournal = lContext.injectionBinder.GetInstance<Journal>();
			Assert.Equal(new[] { "hold", "popup 12" }, lJournal.Entries);
			Assert.NotSame(lJournal, lContext.injectionBinder.GetInstance<Journal>("spare"));
			Assert.Empty(lContext.injectionBinder.GetInstance<Journal>("spare").Entries);
			Object.DestroyImmediate(lView.gameObject);
		}
	}
}
