/*
 * Clears the local Facebook link by setting the linked flag to false and resetting the
 * FacebookModel.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class SoftResetFacebookConnectionSignal : Signal { }

    public class SoftResetFacebookConnectionCommand : Command
    {
        public override void Execute()
        {
            // This uses plain SetBool without sync and without a Save call, unlike the server
            // commands, which use SetBoolWithSync and then Save.
            Things.Get<IAccountPreferenceModel>().SetBool(EPreferenceKey.IsLinkedWithFacebook, false);
            Things.Get<FacebookModel>().Reset();
        }
    }
}
