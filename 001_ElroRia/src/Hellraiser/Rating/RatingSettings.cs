/*
 * Serializable trigger definitions loaded from a ScriptableObject asset. RatingManager matches
 * each trigger by GameMode, then by WorldID/StageID, Tier, or SummonDialog/SummonStar.
 */
namespace ElroRia.Hellraiser.Rating
{
    using System;
    using System.Collections.Generic;
    using Combat.Enums;
    using UnityEngine;

    [Serializable]
    public class RatingTrigger
    {
        public ECombatMode GameMode;
        public int WorldID;
        public int StageID;
        public int Tier;
        public ESummonDialog SummonDialog;
        public int SummonStar;
    }

    [Serializable]
    public class RatingSettings : ScriptableObject
    {
        public List<RatingTrigger> RatingTriggers;
    }
}
