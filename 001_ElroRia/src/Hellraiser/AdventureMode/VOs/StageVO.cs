using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.AdventureMode.Challenges.Models;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.AdventureMode.VOs
{
    /// <summary>
    /// Identifies a stage by difficulty, world index and stage index. Two addresses are equal when
    /// all three match.
    /// </summary>
    public class StageAddress : IEquatable<StageAddress>
    {
        public EAdventureMapDifficulty Difficulty;
        public int WorldID;
        public int StageID;
        
        public StageAddress(EAdventureMapDifficulty difficulty, int worldID, int stageID)
        {
            Difficulty = difficulty;
            WorldID = worldID;
            StageID = stageID;
        }

        public bool Equals(StageAddress other)
        {
            // The same instance is always equal, and a null other is never equal.
            if (ReferenceEquals(this, other)) 
                return true;

            if (ReferenceEquals(other, null))
                return false;

            return Difficulty == other.Difficulty && WorldID == other.WorldID && StageID == other.StageID;
        }

        public override string ToString()
        {
            // Produces text such as "Stage <difficulty>::2-5" for world 2, stage 5.
            return "Stage " + Difficulty + "::" + WorldID + "-" + StageID;
        }
    }
    
    /// <summary>
    /// Player progress and setup for one stage. ID, world and difficulty come from StageAddress, so
    /// they are fixed after construction.
    /// </summary>
    public class StageVO
    {
        public StageAddress StageAddress { get; private set; }
        public int ID { get { return StageAddress.StageID; } }
        public int WorldID { get { return StageAddress.WorldID; } }
        public EAdventureMapDifficulty Difficulty { get { return StageAddress.Difficulty; } }

        /// <summary>
        /// BackgroundID of the stage
        /// </summary>
        public string BackgroundID { get; set; }
        
        /// <summary>
        /// Enemy actors the unit will face in the combat
        /// </summary>
        public List<ActorDataModel> EnemyVOs { get; private set; }

        /// <summary>
        /// How many stars the player has with this stage
        /// </summary>
        public int OwnedStars { get; private set; }

        /// <summary>
        /// How many stars can the player get from this stage
        /// </summary>
        public int MaxStars { get { return 3; } }

        /// <summary>
        /// Price (in game coins) to enter the stage
        /// </summary>
        public int EnterPrice { get; private set; }

        /// <summary>
        /// EXP of the unit entering this stage
        /// </summary>
        public int TotalExp { get; private set; }

        /// <summary>
        /// Is this stage a stage with a boss?
        /// </summary>
        public bool IsBoss { get; private set; }

        /// <summary>
        /// What will the rewards be if this is the first time the player accomplish this stage?
        /// </summary>
        public PotentialProducts FirstTimeRewards { get; set; }

        /// <summary>
        /// Are the first time rewards already collected?
        /// </summary>
        public bool IsFirstPlayRewardCollected { get; private set; }

        /// <summary>
        /// Player has at least one star?
        /// </summary>
        public bool IsDefeated { get { return OwnedStars > 0; } }

        /// <summary>
        /// Is this stage locked?
        /// </summary>
        public bool IsLocked { get; private set; }

        public List<ChallengeVO> Challenges { get; private set; }


        public StageVO (EAdventureMapDifficulty difficulty, int worldID, int id, List<ActorDataModel> enemyVOs, int ownedStars,
            int enterPrice, int totalExp, bool isBoss, bool isFirstPlayRewardCollected, PotentialProducts firstTimeRewards,
            string backgroundID, List<ChallengeVO> challenges)
        {
            StageAddress = new StageAddress(difficulty, worldID, id);
            BackgroundID = backgroundID;
            Challenges = challenges;

            EnemyVOs = enemyVOs;
            OwnedStars = ownedStars;
            EnterPrice = enterPrice;
            TotalExp = totalExp;
            IsFirstPlayRewardCollected = isFirstPlayRewardCollected;
            FirstTimeRewards = firstTimeRewards;
            IsBoss = isBoss;
            // Every stage starts locked whatever its saved progress. It opens only through Unlock.
            IsLocked = true;
        }


        /// <summary>
        /// Stars only ever rise, so a replay with fewer stars keeps the best result. Example:
        /// owning 2, an update with 1 keeps 2, and one with 3 sets 3.
        /// </summary>
        public void Update (int ownedStars, bool isFirstPlayRewardCollected)
        {
            // Unlike stars, the collected flag is overwritten as given, so passing false clears
            // it.
            IsFirstPlayRewardCollected = isFirstPlayRewardCollected;

            if (OwnedStars < ownedStars)
                OwnedStars = ownedStars;
        }


        public void Unlock ()
        {
            IsLocked = false;
        }
    }
}
