using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog
{
    /// <summary>
    /// Opens the alliance info dialog on one alliance, with where the click came from.
    /// </summary>
    public class AllianceInfoDialogVO : IViewPropertiesVO
    {
        public AllianceInfoDialogVO(AllianceBasicDataVO pAllianceBasicData, EAllianceInfoClickSource pClickSource)
        {
            AllianceBasicData = pAllianceBasicData;
            ClickSource = pClickSource;
        }

        public AllianceBasicDataVO AllianceBasicData { get; private set; }

        public EAllianceInfoClickSource ClickSource { get; private set; }
    }
}
