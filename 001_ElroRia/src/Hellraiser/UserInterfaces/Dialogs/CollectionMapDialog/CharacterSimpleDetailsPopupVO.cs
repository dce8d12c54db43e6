/*
 * Carries the one ActorDataModel that the details popup displays; the value is set only through
 * the constructor.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using ElroRia.Hellraiser.Actors.Common.Controllers;
    using ElroRia.RockyCore.UserInterfaces.VOs;

    public class CharacterSimpleDetailsPopupVO : IViewPropertiesVO
    {
        public CharacterSimpleDetailsPopupVO(ActorDataModel pActorDataModel)
        {
            this.ActorDataModel = pActorDataModel;
        }

        public ActorDataModel ActorDataModel { get; private set; }
    }
}
