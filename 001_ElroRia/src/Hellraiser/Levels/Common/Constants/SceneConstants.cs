namespace ElroRia.Hellraiser.Levels.Common.Constants
{
    /// <summary>
    /// Passed to SceneManager.LoadScene, so each value must match a scene name in the build
    /// exactly, including case. INTRO_CINEMATIC is lower case and separate from INTRO.
    /// </summary>
    public class SceneConstants
    {
        /// <summary>
        /// Start
        /// </summary>
        public const string START = "Start";

        /// <summary>
        /// init
        /// </summary>
        public const string INIT = "Init";

        /// <summary>
        /// offlineInit
        /// </summary>
        public const string OFFLINE_INIT = "OfflineInit";

        /// <summary>
        /// Intro cinematic.
        /// </summary>
         public const string INTRO = "Intro";

        /// <summary>
        /// home
        /// </summary>
        public const string HOME = "Home";
        /// <summary>
        /// GUEST
        /// </summary>
        public const string GUEST = "Guest";


        /// <summary>
        /// Combat
        /// </summary>
        public const string COMBAT = "Combat";

        public const string NEW_COMBAT = "NewCombat";

        /// <summary>
        /// SagaMap
        /// </summary>
        public const string SAGA_MAP = "SagaMap";

        /// <summary>
        /// loading
        /// </summary>
        public const string LOADING = "Loading";

        /// <summary>
        /// Intro Cinematic
        /// </summary>
        public const string INTRO_CINEMATIC = "intro_cinematic";
    }
}
