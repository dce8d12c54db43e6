/*
 * Runs the Google Play Games sign-in and, on success, passes the player id and a server auth code
 * on to the game server. Execute subscribes two handlers to the static GPGManager authentication
 * events, shows the busy blocker and starts authentication. Whichever handler runs closes the
 * blocker and detaches both handlers. The success path stores the player id on the shared
 * AccountDataModel, where GooglePlayAuthServerCommand and OverrideOldAccountServerCommand later
 * read it, and then sends the AndroidLogin request. The failure path reports the plugin's error
 * string through AccountCallbacks.
 */
using System;
using ElroRia.CardGame;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.UserInterfaces.Common.BusyBlocker;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using Prime31;
using strange.extensions.command.impl;
using UnityEngine;
using ElroRia.Hellraiser.Common.DataProviders;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    /// <summary>
    /// Command that tries to connect the account to GooglePlayGames services
    /// </summary>
    public class ConnectToGPServicesCommand : Command
    {
        #region Inject

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        
        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        #endregion

        


        #region Public methods

        /// <summary>
        /// Entry point invoked when signal is dispatched
        /// </summary>
        public override void Execute()
        {
            // The handlers are attached before authenticate() so a result raised at once is not
            // missed. The static events keep this instance reachable until a handler removes them.
            GPGManager.authenticationSucceededEvent += ActionConnectionSuccessResultReceived;
            GPGManager.authenticationFailedEvent += ActionConnectionFailResultReceived;
            
            // The visibility check keeps a blocker that is already on screen from being shown a
            // second time.
            if(!UiManager.IsVisible(UiElementNames.BUSY_BLOCKER))
                UiManager.Show(UiElementNames.BUSY_BLOCKER, new BusyBlockerPopupVO(String.Empty));
            
            PlayGameServices.authenticate();
        }
        #endregion

        private void ActionConnectionSuccessResultReceived(string result)
        {
            UiManager.Close(UiElementNames.BUSY_BLOCKER);
            
            // Both handlers are removed on either outcome, so a later sign-in started elsewhere
            // does not call back into this finished command.
            GPGManager.authenticationSucceededEvent -= ActionConnectionSuccessResultReceived;
            GPGManager.authenticationFailedEvent -= ActionConnectionFailResultReceived;
            // This is set before the request is built. GooglePlayAuthServerCommand saves this
            // model value as the SocialConnectID preference when the server answers OK.
            AccountDataModel.SocialConnectID = PlayGameServices.getLocalPlayerInfo().playerId;

            // Gets the server auth code for the configured build constant; it is sent to the
            // server as authCode.
            var token = PlayGameServices.getGamesServerAuthCode(BuildConstants.Instance.gpsAuthCode);
            
            SendServerMessageSignal.Dispatch(GooglePlayAuthServerCommand.CreateRequest(token, AccountDataModel.SocialConnectID));
        }
    
        private void ActionConnectionFailResultReceived(string error)
        {
            UiManager.Close(UiElementNames.BUSY_BLOCKER);
            
            GPGManager.authenticationSucceededEvent -= ActionConnectionSuccessResultReceived;
            GPGManager.authenticationFailedEvent -= ActionConnectionFailResultReceived;
            // The plugin's error string is passed unchanged to listeners of
            // GooglePlayAuthFailCallback.
            AccountCallbacks.GooglePlayAuthFailCallback.Dispatch(error);
        }
    }
}
