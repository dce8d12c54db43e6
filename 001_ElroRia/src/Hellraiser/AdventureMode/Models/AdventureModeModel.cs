/*
 * Holds the player's adventure-mode progress as a tree of difficulties, worlds and stages built
 * from server data, and answers queries on it by stage address. Initialize must run before any
 * query: it converts the server lists into value objects, sums total and owned stars, updates
 * world locks from the owned total and then unlocks stages from their defeat state. UpdateStage
 * handles a finished fight: when the star count rises it recounts stars, updates world locks and
 * may unlock the next stage. GetNextStage walks stage, world and difficulty in order, and the
 * debug unlock helper uses it to step through the whole map.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.AdventureMode.Models
{
    public class AdventureModeModel
    {
        /// <summary>
        /// Shared by every instance; addresses stage 1 of world 0 on Normal difficulty.
        /// </summary>
        public static StageAddress LastTutorialStage = new StageAddress(EAdventureMapDifficulty.Normal, 0, 1);

        /// <summary>
        /// Must be injected before Initialize, because the conversion resolves every enemy
        /// definition ID through it.
        /// </summary>
        [Inject]
        public ActorsBalancingModel ActorsBalancingModel { get; set; }

        /// <summary>
        /// Sum over all difficulties; it changes only when UpdateOwnedStarsCount runs, which
        /// happens during Initialize and when UpdateStage raises a stage's stars.
        /// </summary>
        public int OwnedStarsCount { get; private set; }
        /// <summary>
        /// Set during Initialize from the totals the difficulty objects report.
        /// </summary>
        public int TotalStarsCount { get; private set; }

        /// <summary>
        /// Null until Initialize runs; every lookup below walks it, so calling one before
        /// Initialize throws NullReferenceException.
        /// </summary>
        List<AdventureModeDifficultyVO> _difficulties;

        /// <summary>
        /// The order matters: owned stars must be summed before UpdateWorldLocks, which hands that
        /// total to each difficulty, and stage locks come last. Calling this again rebuilds the
        /// whole tree from the new data.
        /// </summary>
        public void Initialize(AdventureModeData adventureModeData)
        {
            ConvertDataAndInitializeAdventureModeModel(adventureModeData);
            UpdateTotalStarsCount();
            UpdateOwnedStarsCount();
            UpdateWorldLocks();
            SetInitialStageLocks();
        }

        /// <summary>
        /// Replaces any previous tree. Difficulty, world and stage order follows the server lists,
        /// and the difficulty enum value is a direct cast of the server id.
        /// </summary>
        void ConvertDataAndInitializeAdventureModeModel(AdventureModeData adventureModeData)
        {
            _difficulties = new List<AdventureModeDifficultyVO>();
            for (int i = 0; i < adventureModeData.difficulties.Count; i++)
            {
                AdventureModeDifficulty serverDifficulty = adventureModeData.difficulties[i];
                EAdventureMapDifficulty difficulty = (EAdventureMapDifficulty)serverDifficulty.id;
                List<WorldVO> worlds = new List<WorldVO>();
                for (int j = 0; j < serverDifficulty.worlds.Count; j++)
                {
                    AdventureModeWorld serverWorld = serverDifficulty.worlds[j];
                    List<StageVO> stages = new List<StageVO>();
                    for (int k = 0; k < serverWorld.stages.Count; k++)
                    {
                        AdventureModeStage serverStage = serverWorld.stages[k];
                        // Enemies become blueprints from the balancing model, kept in the server's
                        // order; a repeated definition ID yields a repeated entry.
                        List<ActorDataModel> enemies = new List<ActorDataModel>(serverStage.enemiesDefinitionId.Count);
                        for (int l = 0; l < serverStage.enemiesDefinitionId.Count; l++)
                        {
                            int definitionId = serverStage.enemiesDefinitionId[l];
                            ActorDataModel blueprint = ActorsBalancingModel.GetBlueprint(definitionId);
                            enemies.Add(blueprint);
                        }
                        List<ChallengeVO> challenges = new List<ChallengeVO>(serverStage.challenges.Count);
                        for (int l = 0; l < serverStage.challenges.Count; l++)
                        {
                            AdventureModeChallenge serverChallenge = serverStage.challenges[l];
                            // Type, key, amount and time are copied as sent, and their order is
                            // kept, so the indices passed to ForceStageChallenge match the
                            // server's challenge order.
                            challenges.Add(new ChallengeVO(serverChallenge.type, serverChallenge.lmtKey, serverChallenge.amount, serverChallenge.time));
                        }
                        StageVO stage = new StageVO(
                            difficulty, serverWorld.id, serverStage.id, enemies, serverStage.starRating, serverStage.enterPrice, serverStage.totalExp,
                            serverStage.isBoss, serverStage.wasFirstPlayRewardCollected, serverStage.firstTimeRewards,  string.Empty, challenges
                        );
                        stages.Add(stage);
                    }
                    // Each completion reward keeps only its star threshold and its collected flag;
                    // SetWorldRewardCollected later picks a reward by that threshold.
                    List<WorldCompletionRewardVO> completionReward = new List<WorldCompletionRewardVO>();
                    for (int l = 0; l < serverWorld.completionRewards.Count; l++)
                    {
                        AdventureModeWorldReward serverReward = serverWorld.completionRewards[l];
                        var worldReward = new WorldCompletionRewardVO();
                        worldReward.StarsToComplete = serverReward.starsToComplete;
                        worldReward.Collected = serverReward.collected;

                        completionReward.Add(worldReward);
                    }
                    
                    WorldVO world = new WorldVO(difficulty, serverWorld.id, serverWorld.starsToUnlock, stages, completionReward, serverWorld.bossesDefinitionIDs);
                    worlds.Add(world);
                }
                AdventureModeDifficultyVO adventureModeDifficultyVO = new AdventureModeDifficultyVO(difficulty, worlds);
                _difficulties.Add(adventureModeDifficultyVO);
            }
        }

        /// <summary>
        /// Adds up the totals the difficulties report; unlike owned stars, it doesn't ask them to
        /// recount first.
        /// </summary>
        void UpdateTotalStarsCount()
        {
            TotalStarsCount = 0;
            for (int i = 0; i < _difficulties.Count; i++)
            {
                TotalStarsCount += _difficulties[i].TotalStarsCount;
            }
        }

        /// <summary>
        /// Each difficulty recounts before its count is added, so the result matches the stage
        /// stars at call time.
        /// </summary>
        void UpdateOwnedStarsCount()
        {
            OwnedStarsCount = 0;
            for (int i = 0; i < _difficulties.Count; i++)
            {
                _difficulties[i].UpdateOwnedStarsCount();
                OwnedStarsCount += _difficulties[i].OwnedStarsCount;
            }
        }

        /// <summary>
        /// Each difficulty receives the owned count summed over all difficulties, not only its own
        /// stars.
        /// </summary>
        void UpdateWorldLocks()
        {
            for (int i = 0; i < _difficulties.Count; i++)
            {
                _difficulties[i].CheckForWorldUnlocks(OwnedStarsCount);
            }
        }

        /// <summary>
        /// The first pass opens stage 0 of every world, locked worlds included. The second pass
        /// opens stage k when stage k-1 is defeated, judged by defeat and not by lock state.
        /// Example: in a five-stage world with stages 0 and 1 defeated, stages 0, 1 and 2 are
        /// unlocked here and stages 3 and 4 are left as they were.
        /// </summary>
        void SetInitialStageLocks()
        {
            for (int i = 0; i < _difficulties.Count; i++)
            {
                AdventureModeDifficultyVO difficulty = _difficulties[i];
                for (int j = 0; j < difficulty.Worlds.Count; j++)
                {
                    WorldVO world = difficulty.Worlds[j];
                    world.UnlockStage(0);
                }
            }
            for (int i = 0; i < _difficulties.Count; i++)
            {
                AdventureModeDifficultyVO difficulty = _difficulties[i];
                for (int j = 0; j < difficulty.Worlds.Count; j++)
                {
                    WorldVO world = difficulty.Worlds[j];
                    for (int k = 1; k < world.Stages.Count; k++)
                    {
                        StageVO stage = world.Stages[k];
                        StageVO prevStage = world.Stages[k-1];
                        if (prevStage.IsDefeated)
                        {
                            stage.Unlock();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the reward of the given world to collected.
        /// </summary>
        public void SetWorldRewardCollected(EAdventureMapDifficulty difficulty, int world, int stars)
        {
            // stars is the completion threshold that CollectAdventureModeRewardServerCommand
            // sends, and it picks the reward within the world; an unknown difficulty throws
            // NullReferenceException here.
            AdventureModeDifficultyVO difficultyVO = GetAdventureModeDifficulty(difficulty);
            WorldVO worldVO = difficultyVO.GetWorldVO(world);
            worldVO.SetRewardCollectedByStars(stars);
        }

        /// <summary>
        /// Reads the previous star count by list position, so WorldID and StageID must equal
        /// indices. Going from 0 to 2 stars recounts stars, updates world locks and unlocks
        /// StageID+1. Going from 1 to 3 recounts without unlocking. Going from 3 to 2 changes only
        /// the stage's own data.
        /// </summary>
        public void UpdateStage(StageAddress stageAddress, int newOwnedStars, bool firstTimeRewardCollected)
        {            
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            int previousOwnedStars = adventureModeDifficultyVO.Worlds[stageAddress.WorldID].Stages[stageAddress.StageID].OwnedStars;
            adventureModeDifficultyVO.UpdateStage(stageAddress.WorldID, stageAddress.StageID, newOwnedStars, firstTimeRewardCollected);
            if (previousOwnedStars < newOwnedStars)
            {
                UpdateOwnedStarsCount();
                UpdateWorldLocks();
                if (previousOwnedStars == 0)
                {
                    // Only unlock next stage when the stage was not unlocked before.
                    adventureModeDifficultyVO.UnlockStage(stageAddress.WorldID, stageAddress.StageID + 1);
                }
            }
        }

        /// <summary>
        /// These lookups, like GetStageVO, use the difficulty without a null check, so an address
        /// whose difficulty wasn't in the server data throws NullReferenceException.
        /// </summary>
        public bool IsStageDefeated(StageAddress stageAddress)
        {
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            return adventureModeDifficultyVO.IsStageDefeated(stageAddress.WorldID, stageAddress.StageID);
        }

        public bool IsStageUnlock(StageAddress stageAddress)
        {
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            return adventureModeDifficultyVO.IsStageUnlock(stageAddress.WorldID, stageAddress.StageID);
        }

        public bool IsFirstTimeRewardCollected(StageAddress stageAddress)
        {
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            return adventureModeDifficultyVO.IsFirstTimeRewardCollected(stageAddress.WorldID, stageAddress.StageID);
        }

        public List<ChallengeVO> GetStageChallenges(StageAddress stageAddress)
        {
            return GetStageVO(stageAddress).Challenges;
        }

        /// <summary>
        /// Linear search that returns the first difficulty with the given enum value, or null when
        /// none was built.
        /// </summary>
        public AdventureModeDifficultyVO GetAdventureModeDifficulty(EAdventureMapDifficulty difficulty)
        {
            for (int i = 0; i < _difficulties.Count; i++)
            {
                AdventureModeDifficultyVO adventureModeDifficultyVO = _difficulties[i];
                if (adventureModeDifficultyVO.Difficulty == difficulty)
                {
                    return adventureModeDifficultyVO;
                }
            }
            return null;
        }

        /// <summary>
        /// The only lookup here that returns null for an absent difficulty instead of throwing.
        /// </summary>
        public WorldVO GetWorldVO(EAdventureMapDifficulty pDifficulty, int pWorldID)
        {
            AdventureModeDifficultyVO difficultyVO = GetAdventureModeDifficulty(pDifficulty);
            if (difficultyVO == null)
            {
                return null;
            }
            return difficultyVO.GetWorldVO(pWorldID);
        }

        public StageVO GetStageVO(StageAddress stageAddress)
        {
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            return adventureModeDifficultyVO.GetStageVO(stageAddress.WorldID, stageAddress.StageID);
        }

        /// <summary>
        /// Example with worlds of five stages: stage 2 gives stage 3, without checking whether
        /// stage 3 is locked. Stage 4 gives stage 0 of the next world, or null if that world is
        /// locked. After the last world it gives world 0, stage 0 of the next enum value, or null
        /// when that difficulty is absent or its first world is locked.
        /// </summary>
        public StageAddress GetNextStage(StageAddress currentStageAddress)
        {
            // Works on a copy, so the caller's address object isn't changed by the increments
            // below.
            StageAddress nextStageAddress = new StageAddress(currentStageAddress.Difficulty, currentStageAddress.WorldID, currentStageAddress.StageID);

            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(nextStageAddress.Difficulty);

            //reference world
            WorldVO worldVO = adventureModeDifficultyVO.Worlds[nextStageAddress.WorldID];

            //we are moving towards the positive direction that's why we increase the stage id
            nextStageAddress.StageID++;

            //if current world count is not reached the last stage.
            if(nextStageAddress.StageID < worldVO.StageCount)
            {
                //return next stage.
                return nextStageAddress;
            }
            else //if current world count is reached the last stage.
            {
                //jump to next world.
                nextStageAddress.WorldID++;
                nextStageAddress.StageID = 0;

                if(nextStageAddress.WorldID < adventureModeDifficultyVO.WorldCount)
                {
                    //check if blocked.
                    if (adventureModeDifficultyVO.Worlds[nextStageAddress.WorldID].IsLocked)
                    {
                        return null; //null if world is locked.
                    }
                    return nextStageAddress;
                }
                else //if current world count is reached the last world.
                {
                    // Relies on difficulties having consecutive enum values; StageID was already
                    // reset to 0 above.
                    nextStageAddress.Difficulty += 1;//jump to next difficulty.
                    nextStageAddress.WorldID = 0;

                    //reference next difficulty.
                    adventureModeDifficultyVO = GetAdventureModeDifficulty(nextStageAddress.Difficulty);

                    if (adventureModeDifficultyVO != null)
                    {
                        if (!adventureModeDifficultyVO.Worlds[0].IsLocked) //if not locked return
                        {
                           return nextStageAddress;
                        }
                    }
                    else
                    {
                        return null; //null when player has completed the last world of the last difficulty.
                    }

                }
            }

            // Reached only when the next difficulty exists but its first world is locked.
            return null;
        }

        /// <summary>
        /// Recorded when a fight is about to start; StartAdventureModeCombatServerCommand sets it
        /// back to null on most error replies.
        /// </summary>
        public StageAddress LastAttackedStageAddress { get; private set; }

        public void SetCurrentAttackStageAddress(StageAddress stageToStart)
        {
            LastAttackedStageAddress = stageToStart;
        }

        public bool IsLastOnboardingStageFinished()
        {
            //lastStageOnboarding.
            var lastOnboardingStage = new StageAddress(EAdventureMapDifficulty.Normal, 0, 6);

            // Hard-coded to Normal, world 0, stage 6, which is a different stage from
            // LastTutorialStage; it throws if Normal wasn't in the server data.
            return IsStageDefeated(lastOnboardingStage);
        }

        public void LogDifficulty(EAdventureMapDifficulty difficulty)
        {
            AdventureModeDifficultyVO difficultyVO = GetAdventureModeDifficulty(difficulty);

            //out stats for the chapter.
            var log = new StringBuilder("--------------");
            // Builds a summary for the difficulty, then hands each world's ID to LogWorld, which
            // uses that ID as a list index.
            log.AppendLine("Difficulty ID: " + difficultyVO.Difficulty)
                .AppendLine("OwnedStars: " + difficultyVO.OwnedStarsCount)
                .AppendLine("TotalStars: " + difficultyVO.TotalStarsCount);

            //go through chapter's world.
            for (int i = 0; i < difficultyVO.Worlds.Count; i++)
            {
                LogWorld(difficulty, difficultyVO.Worlds[i].ID);
            }
        }

        public void LogWorld(EAdventureMapDifficulty difficulty, int worldId)
        {
            AdventureModeDifficultyVO difficultyVO = GetAdventureModeDifficulty(difficulty);
            
            //print stats for the world.
            var log = new StringBuilder("--------------");
            // worldId serves as a position in Worlds, so world IDs must match their indices or
            // another world is read or the index is out of range.
            log.AppendLine("World ID: " + difficultyVO.Worlds[worldId].ID)
                .AppendLine("OwnedStars: " + difficultyVO.Worlds[worldId].OwnedStarsCount)
                .AppendLine("TotalStars: " + difficultyVO.Worlds[worldId].TotalStarsCount);

            //go through all stages of the world and print log for them.
            for (int i = 0; i < difficultyVO.Worlds[worldId].Stages.Count; i++)
            {
                StageVO stage = difficultyVO.Worlds[worldId].Stages[i];
                LogStage(stage.StageAddress);
            }
        }

        public void LogStage(StageAddress stageAddress)
        {
            AdventureModeDifficultyVO adventureModeDifficultyVO = GetAdventureModeDifficulty(stageAddress.Difficulty);
            WorldVO worldVO = adventureModeDifficultyVO.Worlds[stageAddress.WorldID];
            var log = new StringBuilder("--------------");
            // Every field is read through the address's positional indices, the same assumption
            // UpdateStage makes.
            log.AppendLine("Stage ID: " + worldVO.Stages[stageAddress.StageID].ID)
                .AppendLine("Stage IsLocked: " + worldVO.Stages[stageAddress.StageID].IsLocked)
                .AppendLine("Stage OwnedStar: " + worldVO.Stages[stageAddress.StageID].OwnedStars)
                .AppendLine("Stage IsBoss: " + worldVO.Stages[stageAddress.StageID].IsBoss)
                .AppendLine("Stage IsDefeated: " + worldVO.Stages[stageAddress.StageID].IsDefeated)
                .AppendLine("Stage IsFirstPlayRewardCollected: " + worldVO.Stages[stageAddress.StageID].IsFirstPlayRewardCollected);
        }

        /// <summary>
        /// These Conditional attributes remove every call site unless DEBUG or WEB_DEBUG is
        /// defined, so other builds never run this.
        /// </summary>
        [Conditional("DEBUG")]
        [Conditional("WEB_DEBUG")]
        public void UnlockUntilStage(StageAddress stageAddress)
        {
            // Walks from the first Normal stage with GetNextStage and stops at the target, which
            // itself is left unchanged, or at null. Each stage with no stars gets 3 through
            // UpdateStage, which unlocks the next stage and updates world locks, so later worlds
            // can open while the walk goes on.
            for (StageAddress iterAddress = new StageAddress(EAdventureMapDifficulty.Normal, 0, 0);
                iterAddress != null && !stageAddress.Equals(iterAddress);
                iterAddress = GetNextStage(iterAddress))
            {
                StageVO stageVO = GetStageVO(iterAddress);
                if (stageVO.OwnedStars == 0)
                    UpdateStage(iterAddress, 3, false);
            }
        }

        [Conditional("DEBUG")]
        [Conditional("WEB_DEBUG")]
        public void ForceStageChallenge(StageAddress stageAddress, int index, Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeChallengeType type, int amount = 0, float time = 0)
        {
            StageVO stageVO = GetStageVO(stageAddress);
            // Replaces the challenge in place, and index must lie inside the stage's challenge
            // list or the List indexer throws. The key slot gets a readable text built from the
            // arguments.
            stageVO.Challenges[index] = new ChallengeVO(type, "Type: " + type + " Amount: " + amount + " Time: " + time, amount, time);
        }
    }
}
