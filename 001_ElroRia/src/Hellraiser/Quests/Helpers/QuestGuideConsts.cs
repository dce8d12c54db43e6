/*
 * Holds string keys for quest guidance: a trigger key, option keys for opening a dialog or going
 * to a stage or map, and dialog and feature names.
 */
namespace ElroRia.Hellraiser.Quests.Helpers
{
 public static class TriggerConstants
 {
   public const string HIDE_ALLIANCE_UI = "trigger.hidealliance";
 }

 public static class QuestGuideConsts
 {
   public const string OPTION_OPEN_DIALOG = "openDialog";
   public const string OPTION_GO_TO_STAGE = "goToStage";
   public const string OPTION_GO_TO_MAP = "goToMap";

   public const string GACHA_DIALOG = "GachaDialog";
   public const string TEAM_CONFIG_DIALOG = "TeamConfiguration";
   public const string SHOP_DIALOG = "ShopDialog";
   public const string CHAR_MGMT_DIALOG = "CharacterManagementDialog";
   public const string EQUIP_DIALOG = "EquipmentDialog";
   public const string RELIC_EQUIP = "EquipRelic";
   public const string RELIC_LEVEL_UP = "LevelUpRelic";
   /// <summary>
   /// Some values differ from their constant names, such as CHAR_FUSION holding CharUpgrade and
   /// CHAR_EVOLUTION holding CharPromotion, so match on the string value.
   /// </summary>
   public const string CHAR_FUSION = "CharUpgrade";
   public const string CHAR_COMBINATION = "CharChaosMerge";
   public const string CHAR_EVOLUTION = "CharPromotion";
   public const string FIGHTING_PIT = "FightingPit";
 }
}
