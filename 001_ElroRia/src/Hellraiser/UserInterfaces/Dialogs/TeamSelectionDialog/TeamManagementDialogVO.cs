/*
 * Carries the inputs of the team management dialog: the stage, the play and close callbacks, the
 * enemy list, a level description and which stored formation to edit. All values are set once in
 * the constructor and then only read.
 */
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog
{
	public class TeamManagementDialogVO : BaseCharacterManagementPropertiesVO
	{
		/// <summary>
		/// formationid defaults to 0 and isEnterStage to true; a null onPlayButtonClickAction hides
		/// the play button, and a null stageAddress gives a zero entry cost and hides the cost
		/// display.
		/// </summary>
		public TeamManagementDialogVO(StageAddress stageAddress, 
		                               Action<Currency> onPlayButtonClickAction,
		                               Action onCloseCallback,
		                               List<ActorDataModel> enemies,
                                       string levelDescriptionTxt,                                       
									   int formationid = 0,
		                              	bool isEnterStage = true) : base(onCloseCallback)
		{
			OnPlayButtonCallback = onPlayButtonClickAction;
			IsEnterStage = isEnterStage;
			StageAddress = stageAddress;
			FormationID = formationid;
		    Enemies = enemies;
		    LevelDescriptionTxt = levelDescriptionTxt;
		}

        public Action<Currency> OnPlayButtonCallback { get; private set; }

        public bool IsEnterStage { get; private set; }

        public StageAddress StageAddress { get; private set; }

		public int FormationID { get; private set; }

        /// <summary>
        /// Filled into the enemy icons in order; icons beyond its count are cleared.
        /// </summary>
        public List<ActorDataModel> Enemies { get; private set; }

	    public string LevelDescriptionTxt { get; private set; }
    }
}
