/*
 * Builds and initializes a DeviceInfoModel and registers it in Things, where
 * InitGameCoreSystemsCommand later looks it up to store the advertising identifier.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking.DeviceInfo;

namespace ElroRia.Hellraiser.Core.Commands
{
    #region Initialisation Commands

    internal class InitDeviceInfosCommand : strange.extensions.command.impl.Command
    {
        #region Initializations

        public override void Execute()
        {
            var deviceInfoModel = new DeviceInfoModel();
            deviceInfoModel.Init();
            Things.Bind(deviceInfoModel);
        }
        #endregion
    }
    #endregion
}
