/*
 * Runs a behaviour tree whose root is a single LogText task on the engine's frame loop. It checks
 * that the tree ends with Success within five frames and writes the task's text to the bot log. An
 * injector is bound before the tree starts and unbound at the end.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.InfernalBot.Actions.Debug;
using strange.extensions.injector.api;
using strange.extensions.injector.impl;
using UnityEngine;
using Xunit;

namespace ElroRia.Tests
{
	public class BehaviourTreeTests
	{
		[Fact]
		public void BotTaskRunsInATreeOnTheFramesToItsEnd()
		{
			GameStart.Reset();
			Things.Bind<IInjector>(new InjectionBinder().injector);
			BotLogger.CurrentLog = string.Empty;
			bool lEnded = false;

			BehaviorTree lTree = new GameObject("Bot").AddComponent<BehaviorTree>();
			lTree.ExternalBehavior = new ExternalBehaviorTree { RootTask = new LogText { text = "hello tree", logLevel = ELoggerLevel.LOG } };
			lTree.OnBehaviorEnd += () => lEnded = true;
			lTree.EnableBehavior();
			// Five frames at most; the loop stops early once OnBehaviorEnd has fired.
			for (int i = 0; i < 5 && !lEnded; i++)
			{
				EngineLoop.RunFrame();
			}

			Assert.True(lEnded);
			Assert.Equal(TaskStatus.Success, lTree.ExecutionStatus);
			Assert.Contains("LogText :: hello tree", BotLogger.CurrentLog);
			Things.Unbind<IInjector>();
		}
	}
}
