/*
 * Defines the challenge kinds of adventure mode as a protobuf-net enum, where each member's
 * attribute fixes the name and number it carries when serialized.
 */
using ProtoBuf;

namespace ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon
{
  [ProtoContract(Name = @"AdventureModeChallengeType")]
  public enum AdventureModeChallengeType
  {

    /// <summary>
    /// Numbering starts at 1, so 0 is not a named member and default(AdventureModeChallengeType)
    /// holds an unnamed value.
    /// </summary>
    [ProtoEnum(Name = @"defeatAllEnemies", Value = 1)]
    defeatAllEnemies = 1,

    [ProtoEnum(Name = @"defeatStageFasterThanXTime", Value = 2)]
    defeatStageFasterThanXTime = 2,

    [ProtoEnum(Name = @"dontLoseMoreThanXHeroes", Value = 3)]
    dontLoseMoreThanXHeroes = 3,

    [ProtoEnum(Name = @"performXOneHitKills", Value = 4)]
    performXOneHitKills = 4,

    [ProtoEnum(Name = @"clearXWavesWithoutTakingDamage", Value = 5)]
    clearXWavesWithoutTakingDamage = 5,

    [ProtoEnum(Name = @"clearXWavesBeforeEnemiesDoAnyAction", Value = 6)]
    clearXWavesBeforeEnemiesDoAnyAction = 6
  }
}
