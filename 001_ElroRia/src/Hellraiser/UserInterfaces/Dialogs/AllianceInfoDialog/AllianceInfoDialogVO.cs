using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog
{
    /// <summary>
    /// Carries the alliance the info dialog shows and where the player opened it from.
    /// </summary>
    public class AllianceInfoDialogVO : IViewPropertiesVO
    {
        public AllianceInfoDialogVO(AllianceBasicDataVO allianceBasicData, EAllianceInfoClickSource clickSource)
        {
            AllianceBasicData = allianceBasicData;
            ClickSource = clickSource;
        }

        public AllianceBasicDataVO AllianceBasicData { get; private set; }

        public EAllianceInfoClickSource ClickSource { get; private set; }
    }
}
