/*
 * Turns a client-side formation into a hero-formation request. Each of five slots holds the hero's
 * server id, or -1 for an empty slot, and the list is passed to
 * UpdateFormationServerCommand.CreateRequest before being dispatched to the server. A null
 * formation fails at once through the fail callback with code -15.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Account.Models;
using System.Collections.Generic;
using System;

using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.Net.Generated.HeroManagement;
using ElroRia.Hellraiser.Helpers.DataStructures;

namespace ElroRia.Hellraiser.TeamConfiguration.Commands
{
    public class UpdateFormationPreServerCommand : Command
    {
        [Inject] public FormationVO Formation { get; set; }
        [Inject] public int formationID { get; set; }
        [Inject] public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }

        [Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }


        [Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        public override void Execute()
        {
            // Five entries match the five hero fields of the request; formationSize must not
            // exceed five or the slot index runs past the list.
            List<int> heroesUuids = new List<int> { -1, -1, -1, -1, -1 };
            if(Formation == null)
            {
                CharacterManagementCallbacks.UpdateFormationFailCallback.Dispatch(-15);
                return;
            }
            for (int heroSlotIndex = 0; heroSlotIndex < Formation.formationSize; heroSlotIndex++)
            {
                ActorDataModel heroData = Formation.GetHero(heroSlotIndex);
                if (heroData != null)
                {
                    heroesUuids[heroSlotIndex] = heroData.ServerID;
                }
            }
            SendProtoNetMessageSignal.Dispatch(UpdateFormationServerCommand.CreateRequest(formationID, ProtoDataMapper.FormationTypeToProto(Formation.Type), heroesUuids));

        }
    }
}
