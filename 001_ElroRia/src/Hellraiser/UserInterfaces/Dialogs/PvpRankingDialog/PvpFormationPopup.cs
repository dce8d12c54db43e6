/*
 * Fills the popup's header and character list widget when the popup is initialised. It reads
 * formation 0 from the injected hero inventory and shows only the slots that hold a hero.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
    using global::Core.Localization;

    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.Hellraiser.Combat.VOs;
    using ElroRia.Hellraiser.Account.Models;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
    using ElroRia.RockyCore.UserInterfaces.Views;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;
    using ElroRia.Hellraiser.UserInterfaces.Common;
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;

    /// <summary>
    /// Read-only popup listing the heroes the player has placed in their first formation (0), the PvP team.
    /// </summary>
    public class PvpFormationPopup : AViewController
    {
        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        private SimpleCharListWidget _simpleCharListWidget;
        public override void Initialize()
        {
            // The header's close action is wired to this controller's Close.
            this.GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("teamConfiguration_dialog_teamSelection_title"), Close);
            this._simpleCharListWidget = this.GetWidgetInstance<SimpleCharListWidget>();
            // The list widget is initialised before it is given any heroes to show.
            this._simpleCharListWidget.Initialize();
            FormationVO myFormation = this.HeroesInventoryModel.GetFormation(0);
            List<ActorDataModel> myHeroesSelected = new List<ActorDataModel>();
            // Empty formation slots are null entries and are skipped, so slots [A, null, B] become
            // the list [A, B] with no gaps.
            for (int i = 0; i < myFormation.Heroes.Count; i++)
            {
                ActorDataModel myHero = myFormation.Heroes[i];
                if(myHero != null)
                {
                    myHeroesSelected.Add(myHero);
                }
            }
            this._simpleCharListWidget.ShowWithActorVOs(myHeroesSelected);
        }
    }
}
