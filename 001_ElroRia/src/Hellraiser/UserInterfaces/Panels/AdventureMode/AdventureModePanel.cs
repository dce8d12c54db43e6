/*
 * Sets up the adventure mode difficulty chooser. For Normal, Hard and Infernal it looks up the
 * difficulty's data, hides the row when there is none, and otherwise joins the toggle to the
 * shared group. It then preselects the toggle for the last played difficulty from account
 * preferences and labels it with localized owned and total stars. The toggles and the initial
 * setup both forward the chosen difficulty to the AdventureModeController carried in the view's
 * properties VO. Close only dispatches HideAdventureModeSignal.
 */
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Panels.SagaMap;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.Preferences.PlatformHandlers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.AdventureMode
{
	public class AdventureModePanel : AViewController<AdventureModePanelVO>
	{
		[Inject]
		public HideAdventureModeSignal HideAdventureModeSignal { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public AdventureModeModel AdventureModeModel { get; set; }
			
		[SerializeField]
		private ToggleGroup toggleGroup;

		/// <summary>
		/// Resolved by container name in Initialize. A toggle whose difficulty has no data keeps
		/// its reference but sits in a hidden row.
		/// </summary>
		private UIToggle normalToggle;
		private UIToggle hardToggle;
		private UIToggle infernalToggle;

		[SerializeField]
		private TextMeshProUGUI txtTotalStars;

		public override void Initialize()
		{
			IAccountPreferenceModel accountPreferenceModel = Things.Get<IAccountPreferenceModel>();
			// The stored preference is an int cast to the enum. It defaults to 0 when nothing is
			// stored.
			EAdventureMapDifficulty lastPlayedDifficulty = (EAdventureMapDifficulty)accountPreferenceModel.GetInt(EPreferenceKey.LastPlayedDificulty, 0);

			AdventureModeDifficultyVO normalDifficulty = AdventureModeModel.GetAdventureModeDifficulty(EAdventureMapDifficulty.Normal);
			normalToggle = GetToggleByContainerName("NormalToggle");
			if (normalDifficulty == null)
			{
				// Hides the parent container, so the whole row disappears rather than only the
				// toggle.
				normalToggle.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				// Sharing one ToggleGroup keeps at most one difficulty selected at a time.
				normalToggle.toggleGroup = toggleGroup;
				// isOn is set before the listener is added, so preselection does not reach
				// OnSetDifficulty here. The call at the end of Initialize applies it once instead.
				normalToggle.isOn = lastPlayedDifficulty == EAdventureMapDifficulty.Normal;
				normalToggle.onValueChanged.AddListener(OnClickNormalToggle);
				normalToggle.text = Localize.Text("adventure_mode_toggle_normal");
				// {X} and {Y} are replaced with localized owned and total star counts, for example
				// 12 and 30.
				normalToggle.text2 = Localize.Text("adventure_mode_pregression",
					new Hashtable {
						{ "{X}", Localize.Number(normalDifficulty.OwnedStarsCount) },
						{ "{Y}", Localize.Number(normalDifficulty.TotalStarsCount) }
					});
			}

			AdventureModeDifficultyVO hardDifficulty = AdventureModeModel.GetAdventureModeDifficulty(EAdventureMapDifficulty.Hard);
			hardToggle = GetToggleByContainerName("HardToggle");
			if (hardDifficulty == null)
			{
				hardToggle.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				hardToggle.toggleGroup = toggleGroup;
				hardToggle.isOn = lastPlayedDifficulty == EAdventureMapDifficulty.Hard;
				hardToggle.onValueChanged.AddListener(OnClickHardToggle);
				hardToggle.text = Localize.Text("adventure_mode_toggle_hard");
				hardToggle.text2 = Localize.Text("adventure_mode_pregression",
					new Hashtable {
						{ "{X}", Localize.Number(hardDifficulty.OwnedStarsCount) },
						{ "{Y}", Localize.Number(hardDifficulty.TotalStarsCount) }
					});
			}

			AdventureModeDifficultyVO infernalDifficulty = AdventureModeModel.GetAdventureModeDifficulty(EAdventureMapDifficulty.Infernal);
			infernalToggle = GetToggleByContainerName("InfernalToggle");
			if (infernalDifficulty == null)
			{
				infernalToggle.transform.parent.gameObject.SetActive(false);
			}
			else
			{
				infernalToggle.toggleGroup = toggleGroup;
				infernalToggle.isOn = lastPlayedDifficulty == EAdventureMapDifficulty.Infernal;
				infernalToggle.onValueChanged.AddListener(OnClickInfernalToggle);
				infernalToggle.text = Localize.Text("adventure_mode_toggle_infernal");
				infernalToggle.text2 = Localize.Text("adventure_mode_pregression",
					new Hashtable {
						{ "{X}", Localize.Number(infernalDifficulty.OwnedStarsCount) },
						{ "{Y}", Localize.Number(infernalDifficulty.TotalStarsCount) }
					});
			}

			txtTotalStars.text = Localize.Text("adventureMode_dialog_total_stars_progress",
					new Hashtable {
						{ "{X}", Localize.Number(AdventureModeModel.OwnedStarsCount) },
						{ "{Y}", Localize.Number(AdventureModeModel.TotalStarsCount) }
					});

			// Applies the saved difficulty even when its row was hidden for lack of data.
			Properties.AdventureModeController.OnSetDifficulty(lastPlayedDifficulty);
		}

		/// <summary>
		/// Inside a ToggleGroup, switching selection fires false on the old toggle and true on the
		/// new one, so only the true call is acted on.
		/// </summary>
		private void OnClickInfernalToggle(bool value)
		{
			if (value)
			{
				Properties.AdventureModeController.OnSetDifficulty(EAdventureMapDifficulty.Infernal);
			}
		}

		private void OnClickHardToggle(bool value)
		{
			if (value)
			{
				Properties.AdventureModeController.OnSetDifficulty(EAdventureMapDifficulty.Hard);
			}
		}

		private void OnClickNormalToggle(bool value)
		{
			if (value)
			{
				Properties.AdventureModeController.OnSetDifficulty(EAdventureMapDifficulty.Normal);
			}
		}

		public override void Close()
		{
			HideAdventureModeSignal.Dispatch();
		}
	}
}
