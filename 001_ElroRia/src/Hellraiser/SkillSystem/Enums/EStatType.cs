/*
 * Numbers the stat types with explicit values from Invalid at zero up to 74, so each name keeps
 * its number whatever order members are listed in.
 */
namespace ElroRia.Hellraiser.SkillSystem.Enums
{
 public enum EStatType
 {
  /// <summary>
  /// Names overlap with the generated StatType, but the numbers differ, since CriticalChance is 3
  /// there and 15 here, so convert between them by name, not by cast.
  /// </summary>
  Invalid                             = 0,
  /// <summary>
  /// Attack is split into physical and magical, matching the two attack kinds used in balancing.
  /// </summary>
  PhysicalAttack                      = 1,
  MagicalAttack                       = 2,
  Defense                             = 3,
  Initiative                          = 4,
  Health                              = 5,
  /// <summary>
  /// Values 6 to 9 are damage-taken stats and 10 to 12 damage-dealt stats, each with a total and
  /// per-kind variant.
  /// </summary>
  TotalDamageTaken                    = 6,
  PhysicalDamageTaken                 = 7,
  MagicalDamageTaken                  = 8,
  AoEDamageTaken                      = 9,
  TotalDamage                         = 10,
  PhysicalDamage                      = 11,
  MagicalDamage                       = 12,
  PreyChance                          = 13,
  CriticalDamage                      = 14,
  CriticalChance                      = 15,
  BlockChance                         = 16,
  RetaliationChance                   = 17,
  /// <summary>
  /// Values 18 to 24 name status effects such as taunt, stun, blind, silence and frozen.
  /// </summary>
  Taunt                               = 18,
  Revive                              = 19,
  Stunned                             = 20,
  Blind                               = 21,
  Silence                             = 22,
  Frozen                              = 23,
  Undead                              = 24,
  MinHealth                           = 25,
  MaxHealth                           = 26,
  AlwaysCrit                          = 27,
  /// <summary>
  /// The AutoAttackOnly entries narrow a sibling stat to auto attacks, as with IgnoreDefense at 36
  /// and its variant at 37.
  /// </summary>
  AlwaysCritChanceAutoAttackOnly      = 28,
  AlwaysBlock                         = 29,
  Doom                                = 30,
  ImmuneToDebuffs                     = 31,
  ImmuneToPhysicalDamage              = 32,
  ImmuneToMagicalDamage               = 33,
  Penetration                         = 34,
  ImmuneToStun                        = 35,
  IgnoreDefense                       = 36,
  IgnoreDefenseAutoAttackOnly         = 37,
  NotTargetable                       = 38,
  ImmuneToDoom                        = 39,
  /// <summary>
  /// Chance entries sit apart from their base stat, as with Penetration at 34 and PenetrationChance
  /// at 40, because new members are appended.
  /// </summary>
  PenetrationChance                   = 40,
  AlwaysCritHealthBelow               = 41,
  ReflectDamage                       = 42,
  ImmuneToAllDamage                   = 43,
  GainImmuneToAllDamage               = 44,
  AllyRetaliateChance                 = 45,
  ImmuneToDebuffChance                = 46,
  LifeSteal                           = 47,
  StunChance                          = 48,
  BlindChance                         = 49,
  SilenceChance                       = 50,
  FreezeChance                        = 51,
  ReviveChance                        = 52,
  GainTauntChance                     = 53,
  SkillResetChance                    = 54,
  ApplyDoTChance                      = 55,
  HealthRecovery                      = 56,
  Survivor                            = 57,
  ImmuneToPiercing                    = 58,
  ImmuneToSilence                     = 59,
  ImmuneToDoT                         = 60,
  ImmuneToFreeze                      = 61,
  InteractiveSkillTotalDamage         = 62,
  ImmuneToBlind                       = 63,
  PurifyDebuffsOnAutoChance           = 64,
  PurgeTargetsBuffsChance             = 65,
  ApplyFatalWoundChance               = 66,
  CooldownReduction                   = 67,
  CounterAttackDamage                 = 68,
  BlockAmount                         = 69,
  PreyDamage                          = 70,
  HybridOverpowerChance               = 71,
  PiercingPercentage                  = 72,
  HealingDone                         = 73,
  /// <summary>
  /// HealingTaken at 74 is the highest value; add new members after it with the next number so no
  /// value is reused.
  /// </summary>
  HealingTaken                        = 74
 }
}
