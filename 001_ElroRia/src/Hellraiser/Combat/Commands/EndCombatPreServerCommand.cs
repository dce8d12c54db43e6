/*
 * Builds the end-of-combat request from CombatModel and sends it through SendServerMessageSignal.
 * PvE sends a star rating with a hero set that depends on the outcome, while PvP sends only the
 * victory flag. Any other mode is logged and nothing is sent.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using System.Collections.Generic;
using ElroRia.Hellraiser.Combat.Net;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.PvP.Net.Commands;
using ElroRia.Hellraiser.Account.Models;

namespace ElroRia.Hellraiser.Combat.Commands
{
    internal class EndCombatPreServerCommand : Command
    {
        #region Injections

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessageSignal { get; set; }

        #endregion

        public override void Execute()
        {
            switch (CombatModel.Mode)
            {
                case ECombatMode.PVE:
                    EndPVE();
                    break;

                case ECombatMode.PVP:
                    EndPVP();
                    break;

                default:
                    LoggerUtil.LogError( LoggerTags.HEROES, "Oops, invalid Combat Mode! :: " + CombatModel.Mode );
                    break;
            }
        }

        private void EndPVE()
        {
            ISendProtoNetMessageVO request;

            // Victory is tested before abort, so a combat flagged as both is reported as a victory
            // with the earned stars.
            if (CombatModel.IsVictory)
            {
                List<Actors.Common.Controllers.ActorDataModel> heroes = CombatModel.GetCombatHeroes();
                request = EndPvECombatServerCommand.CreateRequest(CombatModel.StarRating, heroes);
            }
            else if (CombatModel.IsAbort)
            {
                List<Actors.Common.Controllers.ActorDataModel> heroes = new List<Actors.Common.Controllers.ActorDataModel>();
                // An abort is reported as a star rating of -1 with an empty hero list.
                request = EndPvECombatServerCommand.CreateRequest(-1, heroes);
            }
            else
            {
                // A loss reports 0 stars and the player's current active formation rather than the
                // heroes taken from the combat.
                var pFormation = HeroesInventoryModel.GetCurrentActiveFormation();
                request = EndPvECombatServerCommand.CreateRequest(0, pFormation);
            }

            SendServerMessageSignal.Dispatch(request);
        }

        private void EndPVP()
        {
            // PvP carries no stars or heroes, just whether the player won.
            ISendProtoNetMessageVO request = EndPvPCombatServerCommand.CreateRequest(CombatModel.IsVictory);
            SendServerMessageSignal.Dispatch(request);
        }
    }
}
