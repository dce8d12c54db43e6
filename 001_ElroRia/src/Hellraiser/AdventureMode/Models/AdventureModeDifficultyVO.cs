/*
 * Groups the worlds of one adventure map difficulty and forwards stage queries and updates to the
 * world picked by index. The constructor copies the world list into its own list, but the WorldVO
 * objects inside it are shared with the caller. TotalStarsCount is summed once, in the
 * constructor. OwnedStarsCount is refreshed only when UpdateOwnedStarsCount is called, so it stays
 * stale after UpdateStage until that call.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.AdventureMode.Controllers;

namespace ElroRia.Hellraiser.AdventureMode.Models
{
    public class AdventureModeDifficultyVO
    {
        private List<WorldVO> _worlds = new List<WorldVO> ();

        public EAdventureMapDifficulty Difficulty { get; private set; }


        public int OwnedStarsCount { get; private set; }

        public int TotalStarsCount { get; private set; }


        public int WorldCount
        {
            get{ return _worlds.Count; }
        }

        /// <summary>
        /// Returns the internal list itself, so a caller that adds or removes worlds changes this
        /// object without TotalStarsCount being recomputed.
        /// </summary>
        public List<WorldVO> Worlds
        {
            get{ return _worlds; }
        }


        public AdventureModeDifficultyVO (EAdventureMapDifficulty difficulty, List<WorldVO> worldVOs)
        {
            Difficulty = difficulty;
            // Copying element by element means later changes to the caller's list do not reach
            // this object.
            for (int i = 0; i < worldVOs.Count; i++)
                _worlds.Add (worldVOs [i]);

            UpdateTotalStarsCount ();
        }


        public void UpdateStage (int worldId, int stageId, int stars, bool firstTimeRewardCollected)
        {
            // worldId is used as a list index and is not matched against WorldVO.ID, so ids must
            // run from 0 to WorldCount-1 in list order. An out-of-range id throws
            // ArgumentOutOfRangeException, and the same holds for every per-world method below.
            _worlds [worldId].UpdateStage (stageId, stars, firstTimeRewardCollected);
        }

        private void UpdateTotalStarsCount ()
        {
            TotalStarsCount = 0;
            for (int i = 0; i < _worlds.Count; i++)
                TotalStarsCount += _worlds [i].TotalStarsCount;
        }

        public void UpdateOwnedStarsCount ()
        {
            // Rebuilds the total from zero and first asks each world to recount its stages, so two
            // worlds owning 7 and 12 stars give 19.
            OwnedStarsCount = 0;
            for (int i = 0; i < _worlds.Count; i++)
            {
                _worlds [i].UpdateOwnedStarsCount ();
                OwnedStarsCount += _worlds [i].OwnedStarsCount;
            }
        }


        public bool IsStageDefeated (int worldId, int stageId)
        {
            return _worlds [worldId].IsStageDefeated (stageId);
        }

        public bool IsStageUnlock (int worldId, int stageId)
        {
            return _worlds [worldId].IsStageUnlock (stageId);
        }

        public bool IsFirstTimeRewardCollected (int worldId, int stageId)
        {
            return _worlds [worldId].IsFirstTimeRewardCollected (stageId);
        }


        public void UnlockStage (int worldId, int stageId)
        {
            _worlds [worldId].UnlockStage (stageId);
        }

        /// <summary>
        /// The caller passes one star total summed over all difficulties, and each world compares
        /// it with its own threshold. A world locks again if that total falls below its threshold.
        /// </summary>
        public void CheckForWorldUnlocks (int allDifficutiesOwnedStarsCount)
        {
            for (int i = 0; i < _worlds.Count; i++)
                _worlds [i].CheckForWorldUnlocks (allDifficutiesOwnedStarsCount);
        }


        public StageVO GetStageVO (int worldId, int stageId)
        {
            return _worlds [worldId].GetStageVO (stageId);
        }

        public WorldVO GetWorldVO (int worldId)
        {
            return _worlds [worldId];
        }
    }
}
