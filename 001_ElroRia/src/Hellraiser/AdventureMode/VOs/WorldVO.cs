using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.AdventureMode.VOs
{
    /// <summary>
    /// A world's stages and reward tiers. Stage IDs passed to its methods are list indexes, so
    /// stage i must sit at position i.
    /// </summary>
    public class WorldVO
    {
        /// <summary>
        /// World id. This id is not global
        /// </summary>
        public int ID { get; private set; }

        /// <summary>
        /// Difficulty mode this world belongs to
        /// </summary>
        public EAdventureMapDifficulty Difficulty { get; private set; }

        /// <summary>
        /// How many stars the player has in this world?
        /// </summary>
        public int OwnedStarsCount { get; private set; }

        /// <summary>
        /// How many stars does the player have to own in a previous world?
        /// </summary>
        public int StarsToUnlock { get; private set; }

        /// <summary>
        /// How many stars can the player get in this world?
        /// </summary>
        public int TotalStarsCount { get; private set; }

        /// <summary>
        /// Is this world locked?
        /// </summary>
        public bool IsLocked { get; private set; }
		
		/// <summary>
		/// How many Stages just the player has unlocked?
		/// </summary>
		public int UnlockedStagesCount
		{
			// Counts stages whose IsLocked is false, walking all stages on every read.
			get
			{
				int unlockedStagesCount = 0;
				for( int i = 0; i < _stages.Count; ++i )
				{
					if( !_stages [i].IsLocked )
						++unlockedStagesCount;
				}

				return unlockedStagesCount;
			}
		}

        public List<string> BossesCollectionIDs { get; private set; }


        private List<WorldCompletionRewardVO> _worldCompletionRewards;

        /// <summary>
        /// Rewards to collect when the player gets certain amount of stars in this world
        /// </summary>
        public List<WorldCompletionRewardVO> WorldCompletionRewards
        {
            get{ return _worldCompletionRewards; }
        }

        private List<StageVO> _stages;

        /// <summary>
        /// Stages this world has
        /// </summary>
        public List<StageVO> Stages
        {
            get{ return _stages; }
        }

        /// <summary>
        /// How many stages has this world?
        /// </summary>
        public int StageCount
        {
            get{ return _stages.Count; }
        }


        public WorldVO (EAdventureMapDifficulty difficulty, int id, int starsToUnlock, List<StageVO> stageVOs,
            List<WorldCompletionRewardVO> worldRewardVOs, List<string> bossesCollectionIDs)
        {
            Difficulty = difficulty;
            ID = id;
            StarsToUnlock = starsToUnlock;
            BossesCollectionIDs = bossesCollectionIDs;

            // Keeps the caller's lists rather than copying them. The reward list is sorted in
            // place, so the caller sees the new order too.
            _stages = stageVOs;
            _worldCompletionRewards = worldRewardVOs;
            _worldCompletionRewards.Sort (SortRewards);
            
            // Every world starts locked until CheckForWorldUnlocks runs.
            IsLocked = true;
            UpdateTotalStarsCount ();
        }

        private int
            SortRewards (WorldCompletionRewardVO a, WorldCompletionRewardVO b)
        {
            // Ascending by stars needed. Example: tiers at 30, 10 and 20 become 10, 20, 30.
            return (a.StarsToComplete - b.StarsToComplete);
        }

        private void UpdateTotalStarsCount ()
        {
            TotalStarsCount = 0;
            for (int i = 0; i < _stages.Count; i++)
            {
                // Each stage adds its MaxStars of 3, so a world of 10 stages totals 30.
                TotalStarsCount += _stages [i].MaxStars;
            }
        }

        /// <summary>
        /// Must be called after stage updates, because UpdateStage does not refresh this count.
        /// </summary>
        public void UpdateOwnedStarsCount ()
        {
            OwnedStarsCount = 0;
            for (int i = 0; i < _stages.Count; i++)
            {
                OwnedStarsCount += _stages [i].OwnedStars;
            }
        }

        public void UpdateStage (int stageId, int ownedStars, bool firstTimeRewardCollected)
        {
            _stages [stageId].Update (ownedStars, firstTimeRewardCollected);
        }


        public bool IsStageDefeated (int stageId)
        {
            return _stages [stageId].IsDefeated;
        }

        public bool IsStageUnlock (int stageId)
        {
            return !_stages [stageId].IsLocked;
        }

        public bool IsFirstTimeRewardCollected (int stageId)
        {
            return _stages [stageId].IsFirstPlayRewardCollected;
        }


        public void UnlockStage (int stageId)
        {
            // An index at or past the end is ignored here, while the other stage lookups throw. A
            // negative index still throws.
            if (stageId < _stages.Count)
                _stages [stageId].Unlock ();
        }

        public void CheckForWorldUnlocks (int allDifficutiesOwnedStarsCount)
        {
            // Recomputed on each call, so a world locks again if the given total drops below
            // StarsToUnlock. Example: with StarsToUnlock 20, 19 stars locks and 20 unlocks.
            IsLocked = (allDifficutiesOwnedStarsCount < StarsToUnlock);
        }


        public StageVO GetStageVO (int stageId)
        {
            return _stages [stageId];
        }

        /// <summary>
        /// Marks every tier whose threshold equals stars exactly. Tiers with lower thresholds stay
        /// as they were.
        /// </summary>
        public void SetRewardCollectedByStars (int stars)
        {
            for (int i = 0; i < _worldCompletionRewards.Count; i++)
            {
                var reward = _worldCompletionRewards [i];

                if (reward.StarsToComplete == stars)
                {
                    reward.Collected = true;
                }
            }
        }
    }
}
