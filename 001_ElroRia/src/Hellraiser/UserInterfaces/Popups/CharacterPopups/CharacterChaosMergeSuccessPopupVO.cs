using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
    /// <summary>
    /// Carries the merge model whose tick event drives the popup's countdown.
    /// </summary>
    public class CharacterChaosMergeSuccessPopupVO : IViewPropertiesVO
    {
        public ChaosMergeDataModel ChaosModel { get; private set; }

        public CharacterChaosMergeSuccessPopupVO(ChaosMergeDataModel chaosModel)
        {
            ChaosModel = chaosModel;
        }
    }
}
