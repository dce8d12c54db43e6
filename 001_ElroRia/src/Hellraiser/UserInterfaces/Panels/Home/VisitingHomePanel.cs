/*
 * Panel shown while visiting another player's home. It greets the guest by the name stored in the
 * level transition model. Back clears the visitor collection and loads the Home level. The
 * collection map button opens that dialog with true, where the player's own widget passes false.
 */
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.CollectionMap.Models;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Home
{
	public class VisitingHomePanel : AViewController
	{
		[SerializeField]
		private TextMeshProUGUI TitleTextField;

		[Inject]
		public LoadLevelSignal LoadLevelSignal{ get; set; }

		[Inject]
		public LevelTransitionModel LevelTransitionModel { get; set; }
		
		[Inject]
		public CollectionMapModel CollectionMapModel { get; set; }

		public override void Initialize()
		{
			base.Initialize();

			// The GuestName entry is cast to string, so it must hold a string or null; the name
			// fills the {PLAYER_NAME} slot of the localized greeting.
			string playerName = (string)LevelTransitionModel.GetData(ETransitionDataType.GuestName);
			Hashtable replacements = new Hashtable();
			replacements.Add("{PLAYER_NAME}", playerName);
			TitleTextField.text = Localize.Text("visitor_greeting", replacements);
		}

		public override void OnBackClick()
		{
			CollectionMapModel.ClearVisitorCollection();
			LoadLevelSignal.Dispatch("Home");
		}

		public void OnCollectionMapClick()
		{
			UiManager.Show(UiElementNames.COLLECTION_MAP_DIALOG, new CollectionMapDialogVO(true));
		}
	}
}
