/*
 * Reports Success if the player's hero inventory holds a hero matching all four configured values,
 * and Failure otherwise; the whole check runs in OnStart, so the result is set before the method
 * returns.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.General.Enums;
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
	[TaskCategory("InfernalBot/Team"), TaskDescription("Check For Character")]
    public class CheckForCharacter : BaseInjectableAction
    {
        [Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }

        /// <summary>
        /// Each target is compared for exact equality: characterId against CollectorID, level and
        /// fusionPoints against the LEVEL and UPGRADE values from GetLevel, and starLevel against
        /// Stars.
        /// </summary>
        public string characterId;
        public int level;
        public int starLevel;
        public int fusionPoints;

        public override void OnStart()
        {
            base.OnStart();

            Log(ELoggerLevel.LOG, "characterId = " + characterId + 
                                  " :: level = " + level + 
                                  " :: starLevel = " + starLevel + 
                                  " :: fusionPoints = " + fusionPoints);

            List<ActorDataModel> playerHeroes = HeroesInventoryModel.GetHeroes();
            for (int i = 0; i < playerHeroes.Count; i++)
            {
                ActorDataModel actorDataModel = playerHeroes[i];
                // The first hero that matches on every field ends the search; an empty inventory,
                // or a near match such as the right level but one star short, falls through to
                // Failure.
                if (actorDataModel.CollectorID == characterId &&
                    actorDataModel.GetLevel(ELevelLikeThing.LEVEL) == level && 
                    actorDataModel.Stars == starLevel && 
                    actorDataModel.GetLevel(ELevelLikeThing.UPGRADE) == fusionPoints)
                {
                    Log(ELoggerLevel.LOG, "Has Hero");
                    currentStatus = TaskStatus.Success;
                    return;
                }
            }

            Log(ELoggerLevel.LOG, "Doesn't have Hero");
            currentStatus = TaskStatus.Failure;
        }
    }
}
