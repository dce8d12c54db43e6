using AdventureModeCommon = ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Models
{
    public class ChallengeVO
    {
        public AdventureModeCommon.AdventureModeChallengeType Type { get; private set; }

        /// <summary>
        /// For specific X times
        /// </summary>
        public int Amount { get; private set; }
        /// <summary>
        /// For specific X time
        /// </summary>
        public float Time { get; private set; }

        /// <summary>
        /// Localization key of challenge (webservice name is not specific enough)
        /// </summary>
        public string LMTKey { get; private set; }

        /// <summary>
        /// Amount and Time default to 0. With Amount 0, the wave and one-hit challenges pass at
        /// once, and with Time 0 only a battle of zero seconds passes.
        /// </summary>
        public ChallengeVO(AdventureModeCommon.AdventureModeChallengeType type, string lmtKey, int amount = 0, float time = 0)
        {
            Type = type;
            LMTKey = lmtKey;
            Amount = amount;
            Time = time;
        }
    }
}
