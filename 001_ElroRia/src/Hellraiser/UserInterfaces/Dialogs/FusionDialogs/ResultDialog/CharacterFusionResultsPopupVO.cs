/*
 * Holds the data for CharacterFusionResultsPopup: the hero before and after fusion, the sacrificed
 * icon widgets, the cost, the close callback and the tyranny points earned. The popup reads both
 * heroes, the points and the callback. CloseCallback has a public setter and HeroesToSacrifice is
 * a public field, so both can still be changed after construction.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs.ResultDialog {
    public class CharacterFusionResultsPopupVO : IViewPropertiesVO 
    {
        public ActorDataModel OldActorDataModel { get; private set; }
        public ActorDataModel NewActorDataModel { get; private set; }
        public Currency Cost { get; private set; }
        public List<CharacterIconWidget> HeroesToSacrifice;
        public System.Action CloseCallback { get; set; }
        public int TyrannyPointsEarned { get; private set; }

        public CharacterFusionResultsPopupVO(ActorDataModel oldActorDataModel, ActorDataModel newActorDataModel,
            List<CharacterIconWidget> heroesToSacrifice, Currency cost, System.Action callback, int tyrannyPointsEarned) 
        {
            OldActorDataModel = oldActorDataModel;
            NewActorDataModel = newActorDataModel;
            HeroesToSacrifice = heroesToSacrifice;
            Cost = cost;
            CloseCallback = callback;
            TyrannyPointsEarned = tyrannyPointsEarned;
        }
    }
}
