/*
 * Handles the server's answer to the end-of-combat request for a PvE fight, and builds that
 * request. CreateRequest packs the star rating and each present hero's id, level and xp into an
 * EndCombat message. When the answer arrives, Execute logs any error. On a successful victory it
 * records the stars on the last attacked stage, upgrades the combat heroes and stores the parsed
 * rewards in CombatModel. Listeners learn the outcome through EndCombatServerAnswerCallback in
 * every case.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated.Combat.EndCombat;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using Generated = ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Combat.Net
{
    internal class EndPvECombatServerCommand : ProtoNetCommand<Response>
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public CombatCallbacks CombatCallbacks { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public ParseRewardHelper ParseRewardHelper { get; set; }

        public override void Execute()
        {
            // A refusal leaves stage progress, heroes and rewards untouched; the error code is
            // logged both by name and as a number.
            if (Msg.error != Generated.ErrorCodes.OK)
            {
                string message = ToString() + ": Server refused sent combat result with error " + Msg.error + "(" + (int)Msg.error + ")!";
                LoggerUtil.LogError(LoggerTags.Network, (int)Msg.error, message);
            }
            else
            {
                // A defeat with an OK reply changes no local state; only the callback below runs.
                if (CombatModel.IsVictory)
                {
                    // Reads the stars back from the outgoing request, which is the type
                    // CreateRequest builds, so the stage records what was sent to the server.
                    Generated.Combat.EndCombat.Request request = Request as Generated.Combat.EndCombat.Request;

                    AdventureModeModel.UpdateStage(AdventureModeModel.LastAttackedStageAddress, request.stars, true);

                    List<ActorDataModel> heroes = CombatModel.GetCombatHeroes();
                    for (int i = 0; i < heroes.Count; i++)
                    {
                        HeroesInventoryModel.UpgradeHero(heroes[i]);
                    }

                    // The single obtainedProducts block is wrapped in a one-item list to fit the
                    // parser, which consolidates it into CombatRewards.
                    CombatModel.CombatRewards = ParseRewardHelper.ParseAndConsolidateRewards(new List<Generated.ObtainedProducts> { Msg.obtainedProducts });
                }
            }
            // Runs on both success and error, passing IsVictory and the error code so listeners
            // can tell a refused result from a defeat.
            CombatCallbacks.EndCombatServerAnswerCallback.Dispatch(CombatModel.IsVictory, Msg.error);
        }

        public static ISendProtoNetMessageVO CreateRequest(int starRating, FormationVO heroFormation)
        {
            Generated.Combat.EndCombat.Request request = new Generated.Combat.EndCombat.Request
            {
                stars = starRating
            };

            List<XpState> heroXpStates = request.heroXpStates;
            // Walks slot indices up to formationSize and skips empty slots, so heroes in slots 0
            // and 3 of five give two XpState entries.
            for (int i = 0; i < heroFormation.formationSize; i++)
            {
                ActorDataModel hero = heroFormation.GetHero(i);
                if (hero == null)
                    continue;

                heroXpStates.Add(new XpState
                {
                    heroId = new Generated.HeroId
                    {
                        id = hero.ServerID
                    },
                    level = hero.GetLevel(ELevelLikeThing.LEVEL),
                    xp = hero.GetXp(ELevelLikeThing.LEVEL)
                });
            }

            return new SendProtoNetMessageVO(Generated.Commands.EndCombat, request);
        }

        public static ISendProtoNetMessageVO CreateRequest(int starRating, List<ActorDataModel> heroes)
        {
            Generated.Combat.EndCombat.Request request = new Generated.Combat.EndCombat.Request
            {
                stars = starRating
            };

            List<XpState> heroXpStates = request.heroXpStates;
            // Same packing as the formation overload, but from a plain list; null entries are
            // skipped.
            for (int i = 0; i < heroes.Count; i++)
            {
                ActorDataModel hero = heroes[i];
                if (hero == null)
                    continue;

                heroXpStates.Add(new XpState
                {
                    heroId = new Generated.HeroId
                    {
                        id = hero.ServerID
                    },
                    level = hero.GetLevel(ELevelLikeThing.LEVEL),
                    xp = hero.GetXp(ELevelLikeThing.LEVEL)
                });
            }

            return new SendProtoNetMessageVO(Generated.Commands.EndCombat, request);
        }
    }
}
