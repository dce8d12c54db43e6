/*
 * Holds the three callbacks that BotInitPopup calls: login and register get the entered email and
 * the chosen test, and random gets only the test. The chosen test may be null when no toggle is
 * active.
 */
using System;
using ElroRia.RockyCore.UserInterfaces.VOs;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.InfernalBot
{
    public class BotInitPopupVO : IViewPropertiesVO
    {
        public Action<string, ExternalBehaviorTree> loginCallback;
        public Action<string, ExternalBehaviorTree> registerCallback;
        public Action<ExternalBehaviorTree> randomCallback;

        public BotInitPopupVO(Action<string, ExternalBehaviorTree> pLoginCallack,
            Action<string, ExternalBehaviorTree> pRegisterCallback,
            Action<ExternalBehaviorTree> pRandomCallback)
        {
            loginCallback = pLoginCallack;
            registerCallback = pRegisterCallback;
            randomCallback = pRandomCallback;
        }
    }
}
