/*
 * Handles the server's reply to a set-hero-formation request and builds that request. On success
 * it reads the sent request back, applies its formation type and reconciles each slot of the
 * stored formation with the hero ids that were sent. It then fires the success callback, while any
 * other error code goes to the fail callback. CreateRequest maps the five-entry id list onto the
 * request, turning -1 into an absent hero.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Account.Models;

using ElroRia.Hellraiser.Net;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.ProtobufNet.Commands;
using SetHeroFormation = ElroRia.Hellraiser.Net.Generated.HeroManagement.SetHeroFormation;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Helpers.DataStructures;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.TeamConfiguration.Commands
{
    internal class UpdateFormationServerCommand : ProtoNetCommand<SetHeroFormation.Response>
    {
        [Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }
        [Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public override void Execute()
        {

            switch (Msg.error)
            {
                case ErrorCodes.OK:
                    // Formation contents are taken from the request that was sent, not from Msg.
                    var req = Request as SetHeroFormation.Request;
                    FormationVO formation = HeroesInventoryModel.GetFormation(req.formationIndex);

                    formation.ChangeType(ProtoDataMapper.FormationTypeFromProto(req.formationType));

                    for ( var i = 0; i < formation.formationSize; i++ )
                    {
                        ActorDataModel oldActor = formation.GetHero(i);

                        ActorDataModel newActor = null;
                        // Slot i is filled from the i-th hero field; a null field means the slot
                        // should be empty.
                        if ( i == 0 && req.heroId1 != null )
                            newActor = HeroesInventoryModel.GetHero(req.heroId1.id);
                        else if ( i == 1 && req.heroId2 != null )
                            newActor = HeroesInventoryModel.GetHero(req.heroId2.id);
                        else if ( i == 2 && req.heroId3 != null )
                            newActor = HeroesInventoryModel.GetHero(req.heroId3.id);
                        else if ( i == 3 && req.heroId4 != null )
                            newActor = HeroesInventoryModel.GetHero(req.heroId4.id);
                        else if ( i == 4 && req.heroId5 != null )
                            newActor = HeroesInventoryModel.GetHero(req.heroId5.id);
                     
                        // Three cases: an empty client slot gets the hero, a hero with no
                        // counterpart in the request is removed by server id, and a different hero
                        // is placed over the old one at the same index.
                        if ( oldActor != newActor )
                        {
                            //add ( hero missing on client side )
                            if ( oldActor == null )
                                formation.AddHero(i, newActor);
                            //only remove ( to much heroes )
                            else if ( newActor == null )
                                formation.RemoveHero(oldActor.ServerID);
                            //change hero on wrong position ( should be OK since IDs are unique )
                            else
                                formation.AddHero(i, newActor);
                        }
                    }

                    CharacterManagementCallbacks.UpdateFormationSuccessCallback.Dispatch();
                    break;
                default:
                    // The server error code is forwarded as an int, through the same callback the
                    // pre-server command uses with -15.
                    CharacterManagementCallbacks.UpdateFormationFailCallback.Dispatch((int)Msg.error);
                    break;
            }

        }

        public static ISendProtoNetMessageVO CreateRequest(int formationID, FormationType formationType, List<int> heroesUuids)
        {
            SetHeroFormation.Request request = new SetHeroFormation.Request();
            request.formationIndex = formationID;
            request.formationType = formationType;
            // Example: ids {12, -1, 7, -1, -1} give heroId1 = 12 and heroId3 = 7, with the other
            // three null. The list must have at least five entries.
            request.heroId1 = heroesUuids[0] == -1 ? null : new HeroId { id = heroesUuids[0] };
            request.heroId2 = heroesUuids[1] == -1 ? null : new HeroId { id = heroesUuids[1] };
            request.heroId3 = heroesUuids[2] == -1 ? null : new HeroId { id = heroesUuids[2] };
            request.heroId4 = heroesUuids[3] == -1 ? null : new HeroId { id = heroesUuids[3] };
            request.heroId5 = heroesUuids[4] == -1 ? null : new HeroId { id = heroesUuids[4] };
            return new Net.VOs.SendProtoNetMessageVO(Net.Generated.Commands.SetHeroFormation, request, null);
        }
    }
}
