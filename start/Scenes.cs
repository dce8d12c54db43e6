// The engine's part for the scenes that the client loads by name: there are no scene files, so
// when a scene has loaded, its root object is built with the scene's controller (the component the
// scene file would carry) and its serialized parts, as ViewPrefabs builds a view. A camera animation
// gets a blank clip of a few seconds (no art).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Tutorial.Intro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ElroRia.Start
{
	public static class Scenes
	{
		private const float ANIMATION_SECONDS = 3f;

		private static readonly Dictionary<string, Type> s_controllers = new Dictionary<string, Type>
		{
			{ SceneConstants.LOADING, typeof(HomeController).Assembly.GetType("ElroRia.Hellraiser.Levels.Transition.Controller.LevelTransitionController", true) },
			{ SceneConstants.HOME, typeof(HomeController) },
			{ SceneConstants.GUEST, typeof(GuestHomeController) },
			{ SceneConstants.NEW_COMBAT, typeof(NewCombatController) },
			{ SceneConstants.INTRO_CINEMATIC, typeof(IntroVideoController) }
		};

		/// <summary>Listens before the client does, so a scene's objects exist when the client hears of it.</summary>
		public static void Listen()
		{
			SceneManager.sceneLoaded += (pScene, pMode) => Build(pScene.name);
		}

		private static void Build(string pScene)
		{
			Type lController;
			if (!s_controllers.TryGetValue(pScene, out lController))
			{
				return;
			}
			GameObject lRoot = ViewPrefabs.Build(pScene, lController);
			foreach (Animation lAnimation in lRoot.GetComponentsInChildren<Animation>(true).Where(a => a.clip == null))
			{
				lAnimation.clip = new AnimationClip { name = lAnimation.name, length = ANIMATION_SECONDS };
			}
			lRoot.SetActive(true);
		}
	}
}
