/*
 * Declares three protobuf-net enums: result codes for requests, the client platform, and the
 * tracking environment. Each member's ProtoEnum attribute repeats its C# value and gives the name
 * used in the contract, so the serialized number and the enum constant agree. Every member carries
 * an explicit value, so the order in which members appear here has no effect on their numbers.
 */
using ProtoBuf;

namespace ElroRia.Hellraiser.Net.Generated
{
  /// <summary>
  /// Status of a request: OK means success, and every other member names one reason for failure.
  /// The 72 members cover 0 through 71 with no gaps and no duplicate values, so a new code that
  /// keeps this pattern would take 72.
  /// </summary>
  [ProtoContract(Name = @"ErrorCodes")]
  public enum ErrorCodes
  {

    /// <summary>
    /// OK is the only member at 0, so default(ErrorCodes) equals OK and a zero-initialized field
    /// reads as success.
    /// </summary>
    [ProtoEnum(Name = @"OK", Value = 0)]
    OK = 0,

    [ProtoEnum(Name = @"GENERAL_ERROR", Value = 1)]
    GENERAL_ERROR = 1,

    [ProtoEnum(Name = @"SERVER_SHUTTING_DOWN", Value = 2)]
    SERVER_SHUTTING_DOWN = 2,

    [ProtoEnum(Name = @"INVALID_PARAMETER", Value = 3)]
    INVALID_PARAMETER = 3,

    [ProtoEnum(Name = @"PLAYER_NOT_FOUND", Value = 4)]
    PLAYER_NOT_FOUND = 4,

    [ProtoEnum(Name = @"INVALID_PASSWORD", Value = 5)]
    INVALID_PASSWORD = 5,

    [ProtoEnum(Name = @"IS_BANNED", Value = 6)]
    IS_BANNED = 6,

    /// <summary>
    /// Values 16 to 19, and later 27 to 29, sit here among the account and name checks, ahead of 7
    /// to 15; their explicit values keep them correct despite the source order.
    /// </summary>
    [ProtoEnum(Name = @"MAIL_ALREADY_IN_USE", Value = 16)]
    MAIL_ALREADY_IN_USE = 16,

    [ProtoEnum(Name = @"NAME_ALREADY_IN_USE", Value = 17)]
    NAME_ALREADY_IN_USE = 17,

    [ProtoEnum(Name = @"MAIL_NOT_ALLOWED", Value = 18)]
    MAIL_NOT_ALLOWED = 18,

    [ProtoEnum(Name = @"USAGE_OF_BADWORDS", Value = 19)]
    USAGE_OF_BADWORDS = 19,

    [ProtoEnum(Name = @"NAME_TOO_LONG", Value = 27)]
    NAME_TOO_LONG = 27,

    [ProtoEnum(Name = @"NAME_TOO_SHORT", Value = 28)]
    NAME_TOO_SHORT = 28,

    [ProtoEnum(Name = @"NAME_CONTAINS_ILLEGAL_CHARS", Value = 29)]
    NAME_CONTAINS_ILLEGAL_CHARS = 29,

    /// <summary>
    /// Numbering drops back to 7 here. Reordering these lines changes nothing when serialized, but
    /// changing a Value would change what a received number means.
    /// </summary>
    [ProtoEnum(Name = @"STAGE_NOT_UNLOCKED", Value = 7)]
    STAGE_NOT_UNLOCKED = 7,

    [ProtoEnum(Name = @"NOT_ENOUGH_ADVENTURE_MODE_ENERGY", Value = 8)]
    NOT_ENOUGH_ADVENTURE_MODE_ENERGY = 8,

    [ProtoEnum(Name = @"COMBAT_ALREADY_STARTED", Value = 9)]
    COMBAT_ALREADY_STARTED = 9,

    [ProtoEnum(Name = @"COMBAT_WAS_NEVER_STARTED", Value = 10)]
    COMBAT_WAS_NEVER_STARTED = 10,

    [ProtoEnum(Name = @"CLIENT_VERSION_TOO_LOW", Value = 11)]
    CLIENT_VERSION_TOO_LOW = 11,

    [ProtoEnum(Name = @"CLIENT_VERSION_TOO_HIGH", Value = 12)]
    CLIENT_VERSION_TOO_HIGH = 12,

    [ProtoEnum(Name = @"INVALID_ITEM_ID", Value = 13)]
    INVALID_ITEM_ID = 13,

    [ProtoEnum(Name = @"NOT_ENOUGH_CURRENCY_SOFT", Value = 14)]
    NOT_ENOUGH_CURRENCY_SOFT = 14,

    [ProtoEnum(Name = @"INVALID_HERO_ID", Value = 15)]
    INVALID_HERO_ID = 15,

    /// <summary>
    /// HARD1 is 20 and HARD2 is 23, with 21 and 22 following after them, so match a code by its
    /// Value rather than by its position in the list.
    /// </summary>
    [ProtoEnum(Name = @"NOT_ENOUGH_CURRENCY_HARD1", Value = 20)]
    NOT_ENOUGH_CURRENCY_HARD1 = 20,

    [ProtoEnum(Name = @"NOT_ENOUGH_CURRENCY_HARD2", Value = 23)]
    NOT_ENOUGH_CURRENCY_HARD2 = 23,

    [ProtoEnum(Name = @"NOT_ENOUGH_TICKET_UNITS", Value = 21)]
    NOT_ENOUGH_TICKET_UNITS = 21,

    [ProtoEnum(Name = @"EQUIPMENT_SLOT_MISMATCH", Value = 22)]
    EQUIPMENT_SLOT_MISMATCH = 22,

    [ProtoEnum(Name = @"CAP_REACHED", Value = 24)]
    CAP_REACHED = 24,

    [ProtoEnum(Name = @"QUEST_NOT_COMPLETED", Value = 25)]
    QUEST_NOT_COMPLETED = 25,

    [ProtoEnum(Name = @"PVP_OPPONENT_LIST_NOT_BEATEN", Value = 26)]
    PVP_OPPONENT_LIST_NOT_BEATEN = 26,

    /// <summary>
    /// From 30 onward the values run in source order, one per member, up to 71.
    /// </summary>
    [ProtoEnum(Name = @"PLAYER_EXISTS_GOOGLE", Value = 30)]
    PLAYER_EXISTS_GOOGLE = 30,

    [ProtoEnum(Name = @"PLAYER_EXISTS_APPLE", Value = 31)]
    PLAYER_EXISTS_APPLE = 31,

    [ProtoEnum(Name = @"RESOURCE_COMPENSATION_MISMATCH", Value = 32)]
    RESOURCE_COMPENSATION_MISMATCH = 32,

    [ProtoEnum(Name = @"TEXT_TOO_LONG", Value = 33)]
    TEXT_TOO_LONG = 33,

    [ProtoEnum(Name = @"TEXT_TOO_SHORT", Value = 34)]
    TEXT_TOO_SHORT = 34,

    [ProtoEnum(Name = @"ALLIANCE_NOT_FOUND", Value = 35)]
    ALLIANCE_NOT_FOUND = 35,

    [ProtoEnum(Name = @"ALLIANCE_IS_FULL", Value = 36)]
    ALLIANCE_IS_FULL = 36,

    [ProtoEnum(Name = @"NOT_ENOUGH_INFAMY_POINTS", Value = 37)]
    NOT_ENOUGH_INFAMY_POINTS = 37,

    [ProtoEnum(Name = @"ALREADY_IN_AN_ALLIANCE", Value = 38)]
    ALREADY_IN_AN_ALLIANCE = 38,

    [ProtoEnum(Name = @"NOT_IN_A_ALLIANCE", Value = 39)]
    NOT_IN_A_ALLIANCE = 39,

    [ProtoEnum(Name = @"INVALID_ALLIANCE_INFO", Value = 40)]
    INVALID_ALLIANCE_INFO = 40,

    [ProtoEnum(Name = @"INVALID_INFAMY_POINTS", Value = 41)]
    INVALID_INFAMY_POINTS = 41,

    [ProtoEnum(Name = @"INVALID_LANGUAGE", Value = 42)]
    INVALID_LANGUAGE = 42,

    [ProtoEnum(Name = @"INVALID_ALLIANCE_TYPE", Value = 43)]
    INVALID_ALLIANCE_TYPE = 43,

    [ProtoEnum(Name = @"INSUFICIENT_PERMISSIONS", Value = 44)]
    INSUFICIENT_PERMISSIONS = 44,

    [ProtoEnum(Name = @"INVALID_ALLIANCE_APPLICATION_REQUEST_ID", Value = 45)]
    INVALID_ALLIANCE_APPLICATION_REQUEST_ID = 45,

    [ProtoEnum(Name = @"INVALID_ROLE_ID", Value = 46)]
    INVALID_ROLE_ID = 46,

    [ProtoEnum(Name = @"VALUE_TOO_LOW", Value = 47)]
    VALUE_TOO_LOW = 47,

    [ProtoEnum(Name = @"VALUE_TOO_HIGH", Value = 48)]
    VALUE_TOO_HIGH = 48,

    [ProtoEnum(Name = @"ALLIANCE_REQUEST_ALREADY_SENT", Value = 49)]
    ALLIANCE_REQUEST_ALREADY_SENT = 49,

    [ProtoEnum(Name = @"NO_JOIN_REQUEST", Value = 50)]
    NO_JOIN_REQUEST = 50,

    [ProtoEnum(Name = @"SEARCH_STRING_TOO_SHORT", Value = 51)]
    SEARCH_STRING_TOO_SHORT = 51,

    [ProtoEnum(Name = @"CHAT_MESSAGE_TOO_SHORT", Value = 52)]
    CHAT_MESSAGE_TOO_SHORT = 52,

    [ProtoEnum(Name = @"CHAT_MESSAGE_TOO_LONG", Value = 53)]
    CHAT_MESSAGE_TOO_LONG = 53,

    [ProtoEnum(Name = @"PLAYER_EXISTS_FACEBOOK", Value = 54)]
    PLAYER_EXISTS_FACEBOOK = 54,

    [ProtoEnum(Name = @"ALREADY_LOGGED_IN", Value = 55)]
    ALREADY_LOGGED_IN = 55,

    [ProtoEnum(Name = @"INVALID_FACEBOOK_TOKEN", Value = 56)]
    INVALID_FACEBOOK_TOKEN = 56,

    [ProtoEnum(Name = @"OTHER_ACCOUNT_NOT_FOUND", Value = 57)]
    OTHER_ACCOUNT_NOT_FOUND = 57,

    [ProtoEnum(Name = @"SACRIFICE_COUNT_MISMATCH", Value = 58)]
    SACRIFICE_COUNT_MISMATCH = 58,

    [ProtoEnum(Name = @"INVALID_SACRIFICE", Value = 59)]
    INVALID_SACRIFICE = 59,
    /// <summary>
    /// Each Name string matches its C# identifier exactly; renaming a member without also changing
    /// its Name string would make the contract name and the identifier differ.
    /// </summary>
    [ProtoEnum(Name = @"RECORD_ALREADY_EXISTS", Value = 60)]
    RECORD_ALREADY_EXISTS = 60,
    [ProtoEnum(Name = @"RECORD_FOUND_BUT_EXPIRED", Value = 61)]
    RECORD_FOUND_BUT_EXPIRED = 61,
    [ProtoEnum(Name = @"APPROVAL_EXPIERD", Value = 62)]
    APPROVAL_EXPIERD = 62,
    [ProtoEnum(Name = @"NAME_EMPTY", Value = 63)]
    NAME_EMPTY = 63,
    [ProtoEnum(Name = @"NOT_ENOUGH_ALLIANCE_POINTS", Value = 64)]
    NOT_ENOUGH_ALLIANCE_POINTS = 64,
    [ProtoEnum(Name = @"ALLIANCE_POINTS_REACHED_MAX", Value = 65)]
    ALLIANCE_POINTS_REACHED_MAX = 65,
    [ProtoEnum(Name = @"ALLIANCE_SPECTATOR", Value = 66)]
    ALLIANCE_SPECTATOR = 66,
    [ProtoEnum(Name = @"CANNOT_CONNECT", Value = 67)]
    CANNOT_CONNECT = 67,
    [ProtoEnum(Name = @"COMMON_NOT_ENOUGH_RESOURCES", Value = 68)]
    COMMON_NOT_ENOUGH_RESOURCES = 68,
    [ProtoEnum(Name = @"EQUIPMENT_WRONG_CHARACTER_FACTION", Value = 69)]
    EQUIPMENT_WRONG_CHARACTER_FACTION = 69,
    [ProtoEnum(Name = @"EQUIPMENT_WRONG_FACTION_TO_EQUIP", Value = 70)]
    EQUIPMENT_WRONG_FACTION_TO_EQUIP = 70,
    /// <summary>
    /// At 71, this is the highest value declared in ErrorCodes.
    /// </summary>
    [ProtoEnum(Name = @"FACEBOOK_GAME_CONTEXT_MISMATCH", Value = 71)]
    FACEBOOK_GAME_CONTEXT_MISMATCH = 71
  }

  /// <summary>
  /// Platform a client runs on, numbered 1 to 5.
  /// </summary>
  [ProtoContract(Name = @"PlatformId")]
  public enum PlatformId
  {

    [ProtoEnum(Name = @"WEB", Value = 1)]
    WEB = 1,

    [ProtoEnum(Name = @"IOS", Value = 2)]
    IOS = 2,

    [ProtoEnum(Name = @"ANDROID", Value = 3)]
    ANDROID = 3,

    [ProtoEnum(Name = @"FACEBOOK", Value = 4)]
    FACEBOOK = 4,

    /// <summary>
    /// UNKNOWN takes 5, the last value, not 0. No member has 0, so default(PlatformId) is an
    /// unnamed value rather than UNKNOWN.
    /// </summary>
    [ProtoEnum(Name = @"UNKNOWN", Value = 5)]
    UNKNOWN = 5
  }

  /// <summary>
  /// Environment a tracking record belongs to, numbered 0 to 5 in source order.
  /// </summary>
  [ProtoContract(Name = @"TrackingEnvironment")]
  public enum TrackingEnvironment
  {

    /// <summary>
    /// QA is 0, so default(TrackingEnvironment) is QA rather than Live.
    /// </summary>
    [ProtoEnum(Name = @"QA", Value = 0)]
    QA = 0,

    [ProtoEnum(Name = @"Live", Value = 1)]
    Live = 1,

    [ProtoEnum(Name = @"LiveTest", Value = 2)]
    LiveTest = 2,

    [ProtoEnum(Name = @"LocaTest", Value = 3)]
    LocaTest = 3,

    [ProtoEnum(Name = @"TestDev", Value = 4)]
    TestDev = 4,

    /// <summary>
    /// PreClient at 5 is the highest value, so a new environment following the sequence would take
    /// 6.
    /// </summary>
    [ProtoEnum(Name = @"PreClient", Value = 5)]
    PreClient = 5
  }
}
