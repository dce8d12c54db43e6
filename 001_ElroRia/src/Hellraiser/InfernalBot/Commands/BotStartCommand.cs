/*
 * Waits for the level named Home to finish loading, then starts the injected bot controller once.
 * Loads of other levels are ignored, and the listener stays registered until Home loads.
 */
using ElroRia.Hellraiser.Levels.Transition.Signals;
using Opencoding.CommandHandlerSystem;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.injector.impl;

using UnityEngine;
namespace ElroRia.Hellraiser.InfernalBot.Commands
{
	public class BotStartCommand : Command
	{
		[Inject]
		public BotController BotController
		{
			get;
			set;
		}

		[Inject]
		public LevelLoadedCallback LevelLoadedCallback
		{
			get;
			set;
		}

		public override void Execute()
		{
			LevelLoadedCallback.AddListener(OnLevelLoaded);
		}

		private void OnLevelLoaded(string levelName)
		{
			if (levelName == "Home")
			{
				LevelLoadedCallback.RemoveListener(OnLevelLoaded);
				BotController.StartBot();
			}
		}

	}
}
