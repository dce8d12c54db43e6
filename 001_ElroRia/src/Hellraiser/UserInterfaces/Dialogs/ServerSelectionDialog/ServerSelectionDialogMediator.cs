/*
 * Connects ServerSelectionDialog to the account preferences and the connect signal. OnRegister
 * subscribes to the view's signals, then initializes the view with all server names, the stored
 * last server and the stored skip flag. OnConnect stores the chosen name and dispatches the
 * matching ConnectionVO, and OnRemove unsubscribes.
 */
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using System.Collections.Generic;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Commands;
using strange.extensions.mediation.impl;
using ElroRia.Hellraiser.Net.Enums;
using ElroRia.RockyCore.UserInterface.Components;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ServerSelectionDialog
{
    internal class ServerSelectionDialogMediator : Mediator
    {
        private IAccountPreferenceModel preferenceModel;

        [Inject]
        public ServerSelectionDialog View { get; set; }

        [Inject]
        public ConnectToServerSignal ConnectToServer { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            // Subscribing before View.Initialize matters: Initialize can switch the skip toggle
            // on, and that change reaches OnSkipTutorialChanged only if this listener is already
            // registered.
            View.OnConnectSignal.AddListener(OnConnect);
            View.OnSkipTutorialChanged.AddListener(OnSkipTutorialChanged);

            // Server names keep the order of Servers.AllServers, which is also the order the rows
            // appear in the dialog.
            List<string> allServers = Servers.AllServers.ConvertAll(new System.Converter<ConnectionVO, string>((ConnectionVO vo) =>
                                                                                                                   {
                                                                                                                       return vo.Name;
                                                                                                                   }));

            preferenceModel = Things.Get<IAccountPreferenceModel>();
            var lastChosenServer = preferenceModel.GetString(EPreferenceKey.LastChosenServer);
            // With no stored server, the first entry of Servers.AllServers is preselected.
            if (string.IsNullOrEmpty(lastChosenServer))
            {
                lastChosenServer = allServers[0]; // in case this returns empty, go with default
            }

            View.Initialize(allServers, lastChosenServer, preferenceModel.GetBool(EPreferenceKey.IsTutorialSkipped));
        }

        private void OnConnect(string serverName)
        {
            preferenceModel.SetStringWithSync(EPreferenceKey.LastChosenServer, serverName);
            // The match is by name. If no server has that name, nothing is dispatched, although
            // the name has already been saved as the last choice.
            ConnectionVO connectionVo = Servers.AllServers.Find((ConnectionVO vo) =>
                                                                {
                                                                    return vo.Name == serverName;
                                                                });
            if (connectionVo != null)
            {
                ConnectToServer.Dispatch(connectionVo);
            }
        }

        public override void OnRemove()
        {
            View.OnConnectSignal.RemoveListener(OnConnect);
            View.OnSkipTutorialChanged.RemoveListener(OnSkipTutorialChanged);
            base.OnRemove();
        }

        private void OnSkipTutorialChanged(bool isSkip)
        {
            // The flag is saved on every toggle change, including the switch-on forced by
            // View.Initialize when that changes the value.
            preferenceModel.SetBool(EPreferenceKey.IsTutorialSkipped, isSkip);
        }
    }
}
