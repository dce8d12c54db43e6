// The engine's part for the scenes that the client loads by name: there are no scene files, so
// when a scene has loaded, its root object is built with the scene's controller (the component the
// scene file would carry) and its serialized parts, as ViewPrefabs builds a view; the Home scene also
// holds the adventure map. A camera animation
// gets a blank clip of a few seconds (no art). The combat scene also holds the combat root with its
// camera rig, and its behaviour tree component knows the scene's combat controller; the art that a
// battle loads (stage, characters, status bars, feedback labels) is registered as blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using ElroRia.Hellraiser.Camera.Controllers;
using ElroRia.Hellraiser.Camera.VOs;
using ElroRia.Hellraiser.Combat.Feedback.Components;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Levels.Common.Components;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.Hellraiser.Initialization;
using ElroRia.Hellraiser.Levels.Common.Constants;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Tutorial.Intro;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.ViewController;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ElroRia.Start
{
	public static class Scenes
	{
		private const float ANIMATION_SECONDS = 3f;
		private const int MAP_WORLDS = 3;
		private const int BOSSES_PER_WORLD = 3;
		private const int COMBAT_PANEL_WAVES = 5;
		private const string STAGE = "010101";
		private static readonly string[] CHARACTERS = { "imp", "knight" };

		private static readonly Dictionary<string, Type> s_controllers = new Dictionary<string, Type>
		{
			{ SceneConstants.LOADING, typeof(HomeController).Assembly.GetType("ElroRia.Hellraiser.Levels.Transition.Controller.LevelTransitionController", true) },
			{ SceneConstants.HOME, typeof(HomeController) },
			{ SceneConstants.GUEST, typeof(GuestHomeController) },
			{ SceneConstants.NEW_COMBAT, typeof(NewCombatController) },
			{ SceneConstants.INTRO_CINEMATIC, typeof(IntroVideoController) }
		};

		/// <summary>
		/// Listens before the client does, so a scene's objects exist when the client hears of it. The
		/// Start scene holds the client's StartController, which resets the game and loads the Init
		/// scene again.
		/// </summary>
		public static void Listen(bool pOffline)
		{
			SceneManager.sceneLoaded += (pScene, pMode) => Build(pScene.name, pOffline);
			CompleteCombatPanel();
			CompleteFightingPitCombatPanel();
			RegisterCombatPrefabs();
		}

		/// <summary>
		/// Blank placeholders for the battle's art: the stage with its heroes' spawn point and one
		/// waypoint per wave, each character (the parts its actor looks up: anchors, shadow, visuals and
		/// a rig with one bone), the actors' status bar with its health bar's division line, and the
		/// combat feedback labels (a text under an animator).
		/// </summary>
		private static void RegisterCombatPrefabs()
		{
			GameObject lStage = new GameObject(STAGE);
			new GameObject("SpawnPoint").transform.SetParent(lStage.transform, false);
			GameObject lWaypoints = new GameObject("Waypoints");
			lWaypoints.transform.SetParent(lStage.transform, false);
			for (int i = 0; i < COMBAT_PANEL_WAVES; i++)
			{
				GameObject lWaypoint = new GameObject("Waypoint" + i);
				lWaypoint.transform.SetParent(lWaypoints.transform, false);
				lWaypoint.transform.localPosition = new Vector3(8f * (i + 1), 0f, 0f);
			}
			Resources.Register("stages/" + STAGE + "/" + STAGE, lStage);
			foreach (string lCharacter in CHARACTERS)
			{
				GameObject lActor = new GameObject(lCharacter);
				lActor.AddComponent<Actor>();
				foreach (string lPart in new[] { "Anchors", "Shadow", "Visuals" })
				{
					new GameObject(lPart).transform.SetParent(lActor.transform, false);
				}
				GameObject lRig = new GameObject("Rig");
				lRig.AddComponent<Animator>();
				lRig.transform.SetParent(lActor.transform, false);
				new GameObject("Bone").transform.SetParent(lRig.transform, false);
				Resources.Register("characters/" + lCharacter + "/" + lCharacter, lActor);
			}
			GameObject lStatusBar = new GameObject(ResourcePathGenerator.GetStatusBar());
			lStatusBar.SetActive(false);
			ViewPrefabs.Build("HealthBar", typeof(HealthBarView)).transform.SetParent(lStatusBar.transform, false);
			ViewPrefabs.Build("XPBar", typeof(XPBarView)).transform.SetParent(lStatusBar.transform, false);
			ViewPrefabs.Build("ActiveMods", typeof(ActiveModifiersView)).transform.SetParent(lStatusBar.transform, false);
			foreach (Transform lPart in lStatusBar.transform)
			{
				lPart.gameObject.SetActive(true);
			}
			Resources.Register("character_shared/" + ResourcePathGenerator.GetStatusBar(), lStatusBar);
			foreach (UIAssetDescriptionVO lFeedback in typeof(AssetsNames).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.GetValue(null)).OfType<UIAssetDescriptionVO>().Where(a => a.path.Contains("/CombatFeedbacks/")))
			{
				GameObject lLabel = new GameObject(lFeedback.name);
				// An asset, not woken here (the pool activates each copy).
				lLabel.SetActive(false);
				lLabel.AddComponent<DamageFeedbackData>();
				lLabel.AddComponent<Animator>();
				new GameObject("Text").AddComponent<TextMeshPro>().transform.SetParent(lLabel.transform, false);
				Resources.Register(lFeedback.path, lLabel);
			}
			GameObject lBlackline = new GameObject(ResourcePathGenerator.GetHealthbarBlackline());
			lBlackline.SetActive(false);
			Resources.Register("character_shared/" + ResourcePathGenerator.GetHealthbarBlackline(), lBlackline);
		}

		/// <summary>
		/// The combat panel's prefab holds its skills view, on the panel's object ahead of the panel so
		/// that it is injected before the panel initializes it, and a marker for each of up to five waves.
		/// </summary>
		private static void CompleteCombatPanel()
		{
			Type lPanelType = Resources.Load<GameObject>(UiElementNames.COMBAT_PANEL.path).GetComponent<AViewController>().GetType();
			GameObject lPanel = new GameObject(UiElementNames.COMBAT_PANEL.name);
			lPanel.SetActive(false);
			lPanel.AddComponent<SkillsViewController>();
			AViewController lView = (AViewController)lPanel.AddComponent(lPanelType);
			ViewPrefabs.Fill(lView);
			ProgressStage[] lStages = new ProgressStage[COMBAT_PANEL_WAVES];
			for (int i = 0; i < lStages.Length; i++)
			{
				lStages[i] = ViewPrefabs.Build("ProgressStage", typeof(ProgressStage)).GetComponent<ProgressStage>();
				lStages[i].transform.SetParent(lPanel.transform, false);
			}
			lPanelType.GetField("levelProgressStages", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lView, lStages);
			Resources.Register(UiElementNames.COMBAT_PANEL.path, lPanel);
		}

		/// <summary>The PvP combat panel's prefab holds its skills view the same way.</summary>
		private static void CompleteFightingPitCombatPanel()
		{
			Type lPanelType = Resources.Load<GameObject>(UiElementNames.FIGHTING_PIT_COMBAT_PANEL.path).GetComponent<AViewController>().GetType();
			GameObject lPanel = new GameObject(UiElementNames.FIGHTING_PIT_COMBAT_PANEL.name);
			lPanel.SetActive(false);
			lPanel.AddComponent<SkillsViewController>();
			ViewPrefabs.Fill(lPanel.AddComponent(lPanelType));
			Resources.Register(UiElementNames.FIGHTING_PIT_COMBAT_PANEL.path, lPanel);
		}

		/// <summary>
		/// The Home scene's adventure map: a node and a camera position per world (and one more), three
		/// boss pictures per node.
		/// </summary>
		private static void BuildAdventureMap()
		{
			GameObject lRoot = ViewPrefabs.Build("AdventureMap", typeof(AdventureModeController));
			AdventureModeWorldNode[] lNodes = new AdventureModeWorldNode[MAP_WORLDS];
			Transform[] lPositions = new Transform[MAP_WORLDS + 1];
			for (int i = 0; i < lPositions.Length; i++)
			{
				lPositions[i] = new GameObject("CameraPosition" + i).transform;
				lPositions[i].SetParent(lRoot.transform, false);
			}
			for (int i = 0; i < lNodes.Length; i++)
			{
				lNodes[i] = ViewPrefabs.Build("World" + i, typeof(AdventureModeWorldNode)).GetComponent<AdventureModeWorldNode>();
				AdventureModeBossPicture[] lBosses = Enumerable.Range(0, BOSSES_PER_WORLD).Select(b => ViewPrefabs.Build("Boss" + b, typeof(AdventureModeBossPicture)).GetComponent<AdventureModeBossPicture>()).ToArray();
				InitScene.SetField(lNodes[i], "_adventureModeBossesPictures", lBosses);
				lNodes[i].transform.SetParent(lRoot.transform, false);
				// What the touch library picks a world by: the node's own collider (in place of a child's), which a locked world disables.
				UnityEngine.Object.DestroyImmediate(lNodes[i].transform.Find("_collider2D").gameObject);
				InitScene.SetField(lNodes[i], "_collider2D", lNodes[i].gameObject.AddComponent<BoxCollider2D>());
				lNodes[i].gameObject.SetActive(true);
			}
			InitScene.SetField(lRoot.GetComponent<AdventureModeController>(), "_adventureModeNodes", lNodes);
			InitScene.SetField(lRoot.GetComponent<AdventureModeController>(), "_worldCameraPositions", lPositions);
			lRoot.SetActive(true);
		}

		private static void Build(string pScene, bool pOffline)
		{
			if (pScene == SceneConstants.START)
			{
				new GameObject(pScene).AddComponent<StartController>();
				return;
			}
			if (pScene == SceneConstants.INIT || pScene == SceneConstants.OFFLINE_INIT)
			{
				InitScene.Rebuild(pOffline);
				return;
			}
			Type lController;
			if (!s_controllers.TryGetValue(pScene, out lController))
			{
				return;
			}
			if (lController == typeof(NewCombatController))
			{
				BuildCombatRoot();
			}
			if (pScene == SceneConstants.HOME)
			{
				BuildAdventureMap();
			}
			GameObject lRoot = ViewPrefabs.Build(pScene, lController);
			NewCombatController lCombat = lRoot.GetComponent<NewCombatController>();
			if (lCombat != null)
			{
				lRoot.GetComponentInChildren<BehaviorTree>(true).SetVariable("CombatController", (SharedCombatController)lCombat);
			}
			// In place of the builder's blank clip of no length: the intro's camera plays a few seconds.
			foreach (Animation lAnimation in lRoot.GetComponentsInChildren<Animation>(true))
			{
				lAnimation.clip = new AnimationClip { name = lAnimation.name, length = ANIMATION_SECONDS };
			}
			lRoot.SetActive(true);
		}

		/// <summary>The combat root that actors and stages go under, with the camera rig and its camera, the scene's main camera, and the stage's challenges.</summary>
		private static void BuildCombatRoot()
		{
			GameObject lRoot = new GameObject("CombatRoot");
			GameObject lCamera = ViewPrefabs.Build("CombatCamera", typeof(CombatCamera));
			lCamera.transform.SetParent(lRoot.transform, false);
			lCamera.AddComponent<Camera>();
			lCamera.tag = "MainCamera";
			CameraSettingsScriptable lSettings = ScriptableObject.CreateInstance<CameraSettingsScriptable>();
			lSettings.defaultSettings = new CameraSettingsVO();
			typeof(BaseCamera).GetField("settings", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lCamera.GetComponent<CombatCamera>(), lSettings);
			lCamera.SetActive(true);
			new GameObject("Challenges").AddComponent<ChallengesController>().transform.SetParent(lRoot.transform, false);
		}
	}
}
