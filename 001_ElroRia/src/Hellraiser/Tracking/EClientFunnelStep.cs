using Elroria.Core.Tracking;

namespace ElroRia.Hellraiser.Tracking
{
    /// <summary>
    /// Every step has an explicit number, so inserting or reordering entries changes no existing
    /// value. A new step should take the next free number after 46.
    /// </summary>
    public enum EClientFunnelStep
    {
        /// <summary>
        /// None is 0, which is what an unassigned field of this enum reads as.
        /// </summary>
        None = 0,
        /// <summary> The application was started </summary>
        CLIENT_START = 1,
        /// <summary> Started to connect to the server                                                                  </summary>
        SERVER_CONNECT                  = 2,
        /// <summary> Successfully connected to the server                                                              </summary>
        SERVER_CONNECT_SUCCESS          = 3,
        /// <summary> Failed to connect to the server                                                                   </summary>
        SERVER_CONNECT_ERROR            = 4,
        /// <summary> The intro cinematic has started playing                                                           </summary>
        INTRO_CINEMATIC_START           = 5,
        /// <summary>
        /// Loading phases come in START/END pairs with consecutive numbers, for example 6 and 7 for
        /// the version file.
        /// </summary>
        VERSION_FILE_LOADING_START      = 6,
        VERSION_FILE_LOADING_END        = 7,
        MANIFEST_FILE_LOADING_START     = 8,
        MANIFEST_FILE_LOADING_END       = 9,
        PRELOADING_ASSET_BUNDLES_START  = 10,
        PRELOADING_ASSET_BUNDLES_END    = 11,
        LOCALIZATION_LOADING_START      = 12,
        LOCALIZATION_LOADING_END        = 13,
        BALANCING_LOADING_START         = 14,
        BALANCING_LOADING_END           = 15,
        REGISTER_DEFAULT_ACCOUNT        = 16,
        REGISTER_PLAYER_ACCOUNT         = 17,
        PROMPT_PLAYER_ACCOUNT           = 18,
        /// <summary> This should be tracked when pressing the accept button in the account created prompt             </summary>
        REGISTRATION_CONFIRMATION_SHOWN = 19,
        /// <summary> This should be tracked when an existing account is retreived                                      </summary>
        ACCOUNT_DATA_RESTORED           = 20,
        PLAYER_LOGGED_IN                = 21,
        GAME_PLAYABLE                   = 22,
        INTRO_CINEMATIC_SKIPPED         = 23,
        INTRO_CINEMATIC_END             = 24,
        TUTORIAL_START                  = 25,
        INTRO_BATTLE_PRELOAD_START      = 26,
        INTRO_BATTLE_PRELOAD_END        = 27,
        HOME_SCREEN_LOADING_START       = 28,
        BATTLE_TITANS_SKIPPED           = 29,
        TUTORIAL_END                    = 30,
        /// <summary>
        /// The playtime milestones run from 31 (half a minute) to 39 (60 minutes), with one step
        /// per threshold.
        /// </summary>
        PLAYTIME_0_5_MINUTE             = 31,
        PLAYTIME_1_MINUTE               = 32,
        PLAYTIME_2_MINUTES              = 33,
        PLAYTIME_5_MINUTES              = 34,
        PLAYTIME_10_MINUTES             = 35,
        PLAYTIME_15_MINUTES             = 36,
        PLAYTIME_30_MINUTES             = 37,
        PLAYTIME_45_MINUTES             = 38,
        PLAYTIME_60_MINUTES             = 39,
        /// <summary>
        /// Steps 40 to 44 are numbered after the milestones, so numeric order is not the order in
        /// which they occur in a session.
        /// </summary>
        APP_GOES_BACKGROUND             = 40,
        APP_GOES_FOREGROUND             = 41,
        SERVER_RECONNECT                = 42,
        SERVER_RECONNECT_SUCCESS        = 43,
        SERVER_RECONNECT_ERROR          = 44,
        /// <summary> The server accepted the zone after the first connect                                              </summary>
        ZONE_SELECTED                   = 45,
        /// <summary> The server accepted the zone after a reconnect                                                    </summary>
        ZONE_RECONNECT_SELECTED         = 46
    }
}
