/*
 * Names UI sound cues, numbered in order from zero.
 */
namespace ElroRia.Hellraiser.Sound.Enums
{
 public enum ESoundUI
 {
  UI_Generic,
  UI_Scroll,
  UI_MenuOpen,
  UI_MenuClose,
  UI_Star1,
  UI_Star2,
  UI_Star3,
  UI_ScoreBounce,
  UI_RewardCoins,
  UI_RewardCard,
  UI_ItemAdd,
  UI_ItemRemove,
  UI_CharacterFusion,
  UI_CharacterTransformation,
  UI_CharacterEvolution,
  UI_CharacterLevelUp,
  UI_Fireworks,
  UI_RelicUpgrade,
  UI_Advisor,
  UI_Gacha,
  UI_TextScroll,
  UI_PvP_Slider,
  UI_ChestOpening,
  UI_RelicFail,
  UI_XpBar,
  UI_CombatProgressBar,
  /// <summary>
  /// None is pinned to int.MaxValue, so it stays clear of the counted cues however many are added
  /// before it.
  /// </summary>
  None = int.MaxValue
 }
}
