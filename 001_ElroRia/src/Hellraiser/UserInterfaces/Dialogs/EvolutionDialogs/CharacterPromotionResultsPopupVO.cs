/*
 * Holds the three actor models the promotion results popup shows: the character before promotion,
 * the material character, and the evolved result. They are set once through the constructor. The
 * popup builds an icon from each model and compares the old and evolved models for stats.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.EvolutionDialogs
{
    public class CharacterPromotionResultsPopupVO : IViewPropertiesVO
    {
        public ActorDataModel OldActorDataModel { get; private set; }
        public ActorDataModel MaterialActorDataModel { get; private set; }
        public ActorDataModel EvolvedActorDataModel { get; private set; }
    
        /// <summary>
        /// No null checks are made here. The popup dereferences all three models when creating
        /// icons and reads the old and evolved models for stats.
        /// </summary>
        public CharacterPromotionResultsPopupVO(ActorDataModel oldActorDataModel, ActorDataModel materialActorDataModel, ActorDataModel evolvedActorDataModel)
        {
            OldActorDataModel = oldActorDataModel;
            MaterialActorDataModel = materialActorDataModel;
            EvolvedActorDataModel = evolvedActorDataModel;
        }
    }
}
