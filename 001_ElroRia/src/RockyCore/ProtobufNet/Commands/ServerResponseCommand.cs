/*
 * Routes one received server message to its handler by command id. Keep-alive and system messages
 * are dropped first. Otherwise the core model is checked before ServerCommandModel, SelectZone
 * goes to ServerConnectionCallbacks.OnZoneSelected, and any other id is logged as an error. Each
 * handled branch takes the matching pending request out of SentMessagesModel and attaches it to
 * the message, so handlers can read it. Only the ServerCommandModel branch closes the busy
 * blocker, and only when no request remains pending.
 */
using Core.Net;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.SimpleLogger;
using System;
using System.Collections.Generic;
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using NetCommands = ElroRia.Hellraiser.Net.Generated.Commands;

namespace ElroRia.RockyCore.ProtobufNet.Commands
{
    public class ServerResponseCommand : Command
    {
        #region Injected data
        [ Inject ]
        public ServerMessageVO ServerMessageVo { get; set; }
        
        [ Inject ]
        public ServerCommandModel ProtobufCommandModel { get; set; }

        [Inject]
        public IServerCoreCommandModel CoreSilentOrbitProtobufCommandModel { get; set; }

        [ Inject ]
        public SentMessagesModel SentMessagesModel { get; set; }

        [ Inject ]
        public ServerConnectionCallbacks ServerConnectionCallbacks { get; set; }

        [ Inject ]
        public UIManager UIManager { get; set; }
        #endregion

        //ignore commands to keep session alive. PONG => keep session alive, PING => ping pong from pingcontroller
        private static readonly HashSet<int> IGNORED_COMMANDS = new HashSet<int>
        {
            (int) NetCommands.Ping,
            (int) NetCommands.SystemMessage,
            (int) NetCommands.SystemMessageBuyItem,
            (int) NetCommands.SystemMessageUseItem,
            (int) NetCommands.SystemMessageUseConsumable
        };

        /// <summary>
        /// For ignored ids, any pending request with the same id stays in SentMessagesModel.
        /// </summary>
        public override void Execute()
        {
            //ignore PONG and SYSTEM_MESSAGES because they are only meant to keep session alive
            if (IGNORED_COMMANDS.Contains(ServerMessageVo.cmdId))
            {
                return;
            }

            if (CoreSilentOrbitProtobufCommandModel.HasSignal(ServerMessageVo.cmdId))
            {
                // The request is attached before Dispatch, so commands created by the signal can
                // read it through their Request property.
                ServerMessageVo.request = this.SentMessagesModel.RemoveFromRequests(ServerMessageVo.cmdId);
                CoreSilentOrbitProtobufCommandModel.GetSignal(ServerMessageVo.cmdId).Dispatch(ServerMessageVo);
            }
            else if (ProtobufCommandModel.HasSignal(ServerMessageVo.cmdId))
            {
                ServerMessageVo.request = this.SentMessagesModel.RemoveFromRequests(ServerMessageVo.cmdId);
                ProtobufCommandModel.GetSignal(ServerMessageVo.cmdId).Dispatch(ServerMessageVo);

                // Example: with two requests pending, answering one leaves one, so the blocker
                // stays up. Answering the second empties the store and closes it. The core-model
                // branch never closes the blocker.
                if (!this.SentMessagesModel.HasEnqueuedMessages)
                {
                    this.UIManager.Close(UiElementNames.BUSY_BLOCKER);
                }
            }
            else if (ServerMessageVo.cmdId == (int) NetCommands.SelectZone)
            {
                // Removing the request also keeps it from being resent when the next connection
                // completes.
                ServerMessageVo.request = this.SentMessagesModel.RemoveFromRequests(ServerMessageVo.cmdId);
                ServerConnectionCallbacks.OnZoneSelected();
            }
            else
            {
                // An unmatched id leaves any pending request in place and the blocker open.
                LoggerUtil.LogError(LoggerTags.PROTOBUFNET, "No signal for server response '" + ServerMessageVo.cmdId + "' found.", new object[0]);
            }
        }
	}
}
