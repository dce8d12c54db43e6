namespace ElroRia.Hellraiser.AdventureMode.VOs
{
    /// <summary>
    /// One reward tier of a world. WorldVO sorts tiers by StarsToComplete and marks a tier
    /// collected only on an exact star match.
    /// </summary>
    public class WorldCompletionRewardVO
    {
        /// <summary>
        /// How many stars the player must have in order to reveive this reward
        /// </summary>
        public int StarsToComplete;

        /// <summary>
        /// Is reward collected?
        /// </summary>
        public bool Collected;

        public WorldCompletionRewardVO ()
        {
        }
    }
}
