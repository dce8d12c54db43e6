/*
 * Holds client error codes as negative integer constants, running from -1 for a general error down
 * to -30, each distinct.
 */
namespace ElroRia.Hellraiser.General.Errors
{
 public static class ClientErrorCodes
 {
   /// <summary>
   /// Each code is const and compiled into its callers, so renumbering one means rebuilding every
   /// assembly that uses it.
   /// </summary>
   public const int GENERAL_ERROR = -1;
   public const int LOCA_NOT_LOADABLE = -2;
   public const int SKILLS_NOT_LOADABLE = -3;
   public const int CHARACTER_ICONS_NOT_LOADABLE = -4;
   public const int SAGA_MAP_WORLDS_NOT_LOADABLE = -5;
   public const int HERO_ALREADY_IN_FORMATION = -6;
   public const int CONNECTION_LOST = -7;
   public const int LAST_HERO_IN_FORMATION = -8;
   public const int ASSET_VERSION_NOT_LOADABLE = -9;
   /// <summary>
   /// Used when versions differ after reconnecting; separate from -9, which covers the asset
   /// version failing to load.
   /// </summary>
   public const int VERSION_MISSMATCH_ON_RECONNECT = -10;
   public const int NO_CHARACTERS_IN_FORMATION = -11;
   public const int LOCAL_DATA_RESET = -12;
   public const int MANIFEST_NOT_LOADABLE = -13;
   public const int TOO_MANY_MANIFEST_FILES = -14;
   public const int INVALID_HERO_FORMATION = -15;
   public const int INVALID_EQUIPMENTO_TO_SELL = -16;
   public const int PRELOAD_ASSET_BUNDLES_FAILED = -17;
   public const int ASSET_BUNDLE_NOT_LOADABLE = -18;
   public const int UNKNOWN_HERO_FROM_SERVER = -19;
   public const int LOCA_NOT_INITIALIZABLE = -20;
   public const int INVALID_SAGA_MAP_DATA = -21;
   public const int CONNECTION_FAILED = -22;
   /// <summary>
   /// Codes -23 to -26 are named for information areas such as hero information, battle reports and
   /// combat info.
   /// </summary>
   public const int HERO_INFORMATION = -23;
   public const int BATTLE_REPORT = -24;
   public const int COMBAT_INFO = -25;
   public const int EXCEPTIONS = -26;
   /// <summary>
   /// Codes -27 to -30 cover Facebook connect: user cancellation, failed init, no init, and no
   /// logged-in user.
   /// </summary>
   public const int FACEBOOK_CONNECT_USER_CANCELLED = -27;
   public const int FACEBOOK_CONNECT_INIT_FAILED = -28;
   public const int FACEBOOK_WAS_NOT_INITIALIZED = -29;
   public const int FACEBOOK_USER_WAS_NOT_LOGGED_IN = -30;
 }
}
