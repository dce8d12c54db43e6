/*
 * Holds a fixed table of user-interface asset descriptors, one shared UIAssetDescriptionVO per
 * screen element. Each descriptor is built from three values: a short name, a prefab path under
 * Prefabs/UserInterface with no file extension, and the ELayerName layer the element is placed in.
 * The fields do not refer to each other and have no methods acting on them. Their static
 * initializers run in textual order before a field is first read, so callers need no setup call.
 * Seven layers appear across the table: Blockers, Overlay, Dialogs, Panels, Popovers, Popups and
 * StatusBar.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated
{
    
    /// <summary>
    /// Has only public static readonly fields. Readonly stops a field reference from being
    /// reassigned after initialization, so every reader of, say, HOME_PANEL gets the same
    /// descriptor instance for the life of the app domain. Entries are grouped by the top folder in
    /// their path, and the subfolders within Dialogs, Overlay and Popups run in alphabetical order.
    /// A new entry therefore belongs beside the others from its folder, with its name, path and
    /// layer kept together on one line.
    /// </summary>
    public class UiElementNames
    {
        /// <summary>
        /// The field name is the first argument in upper snake case, with an underscore before each
        /// capital that starts a word, so "BusyBlocker" becomes BUSY_BLOCKER. In every entry here
        /// the first argument also equals the last segment of the path. Changing a prefab's file
        /// name therefore means changing both strings, and the field name with them if the rule is
        /// to hold.
        /// </summary>
        public static readonly UIAssetDescriptionVO BUSY_BLOCKER = new UIAssetDescriptionVO("BusyBlocker", "Prefabs/UserInterface/Blockers/BusyBlocker/BusyBlocker", ELayerName.Blockers);
        /// <summary>
        /// The naming rule splits each capital on its own, so the "UI" run in "UIAnimationBlocker"
        /// becomes U_I_ rather than UI_, which gives U_I_ANIMATION_BLOCKER. This prefab also sits
        /// in the BusyBlocker folder next to BUSY_BLOCKER. A path therefore cannot be rebuilt from
        /// the element name alone and has to be copied as written.
        /// </summary>
        public static readonly UIAssetDescriptionVO U_I_ANIMATION_BLOCKER = new UIAssetDescriptionVO("UIAnimationBlocker", "Prefabs/UserInterface/Blockers/BusyBlocker/UIAnimationBlocker", ELayerName.Blockers);
        /// <summary>
        /// The layer comes from the third argument, not from the folder. This prefab sits under
        /// Buttons but is placed in the Overlay layer. Buttons is the only top folder here that is
        /// not also a layer name, and for every other entry the layer argument equals the top
        /// folder under Prefabs/UserInterface.
        /// </summary>
        public static readonly UIAssetDescriptionVO OVERLAY_BUTTON = new UIAssetDescriptionVO("OverlayButton", "Prefabs/UserInterface/Buttons/OverlayButton", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO ADVENTURE_MODE_DIALOG = new UIAssetDescriptionVO("AdventureModeDialog", "Prefabs/UserInterface/Dialogs/AdventureMode/AdventureModeDialog", ELayerName.Dialogs);
        /// <summary>
        /// A separate prefab path from ADVENTURE_MODE_DIALOG, in the same folder and layer. The two
        /// descriptors are distinct objects, so choosing one field or the other selects which
        /// prefab is described.
        /// </summary>
        public static readonly UIAssetDescriptionVO ADVENTURE_MODE_DUMMY_DIALOG = new UIAssetDescriptionVO("AdventureModeDummyDialog", "Prefabs/UserInterface/Dialogs/AdventureMode/AdventureModeDummyDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO ALLIANCE_CHAT_DIALOG = new UIAssetDescriptionVO("AllianceChatDialog", "Prefabs/UserInterface/Dialogs/Alliance/AllianceChatDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO ALLIANCE_INFO_DIALOG = new UIAssetDescriptionVO("AllianceInfoDialog", "Prefabs/UserInterface/Dialogs/Alliance/AllianceInfoDialog", ELayerName.Dialogs);
        /// <summary>
        /// Not every Dialogs entry is a full dialog. This icon takes the Dialogs layer because the
        /// third argument says so, matching its folder, while its name ending in Icon has no effect
        /// on the layer.
        /// </summary>
        public static readonly UIAssetDescriptionVO ALLIANCE_SEASON_ICON = new UIAssetDescriptionVO("AllianceSeasonIcon", "Prefabs/UserInterface/Dialogs/Alliance/AllianceSeasonIcon", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO JOIN_ALLIANCE_DIALOG = new UIAssetDescriptionVO("JoinAllianceDialog", "Prefabs/UserInterface/Dialogs/Alliance/JoinAllianceDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_CHAOS_MERGE_DIALOG = new UIAssetDescriptionVO("CharacterChaosMergeDialog", "Prefabs/UserInterface/Dialogs/CharacterChaosMerge/CharacterChaosMergeDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_EQUIPMENT_DIALOG = new UIAssetDescriptionVO("CharacterEquipmentDialog", "Prefabs/UserInterface/Dialogs/CharacterEquipment/CharacterEquipmentDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_EQUIPMENT_INVENTORY_VERTICAL_WIDGET = new UIAssetDescriptionVO("CharacterEquipmentInventoryVerticalWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/CharacterEquipmentInventoryVerticalWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_EQUIPMENT_RANK_UP_VERTICAL_WIDGET = new UIAssetDescriptionVO("CharacterEquipmentRankUpVerticalWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/CharacterEquipmentRankUpVerticalWidget", ELayerName.Dialogs);
        /// <summary>
        /// The path uses the CharacterEquipment folder even though the name begins with
        /// CharacterManagement. Building the path from the name would point into
        /// CharacterManagement and miss this prefab.
        /// </summary>
        public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_RELIC_SLOTS_WIDGET = new UIAssetDescriptionVO("CharacterManagementRelicSlotsWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/CharacterManagementRelicSlotsWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO EQUIPED_SLOTS_VERTICAL_WIDGET = new UIAssetDescriptionVO("EquipedSlotsVerticalWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipedSlotsVerticalWidget", ELayerName.Dialogs);
        /// <summary>
        /// The vertical and plain variants in this group each have their own name and path.
        /// EQUIPMENT_ABILITY_DETAILS_VERTICAL_WIDGET and EQUIPMENT_ABILITY_DETAILS_WIDGET therefore
        /// describe two separate assets rather than two views of one.
        /// </summary>
        public static readonly UIAssetDescriptionVO EQUIPMENT_ABILITY_DETAILS_VERTICAL_WIDGET = new UIAssetDescriptionVO("EquipmentAbilityDetailsVerticalWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipmentAbilityDetailsVerticalWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO EQUIPMENT_ABILITY_DETAILS_WIDGET = new UIAssetDescriptionVO("EquipmentAbilityDetailsWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipmentAbilityDetailsWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO EQUIPMENT_LOCK_SLOTS_WIDGET = new UIAssetDescriptionVO("EquipmentLockSlotsWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipmentLockSlotsWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO EQUIPMENT_SLOT_VERTICAL_WIDGET = new UIAssetDescriptionVO("EquipmentSlotVerticalWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipmentSlotVerticalWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO EQUIPMENT_UPGRADE_DETAILS_WIDGET = new UIAssetDescriptionVO("EquipmentUpgradeDetailsWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/EquipmentUpgradeDetailsWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO INVENTORY_EQUIPMENT_ITEM_WIDGET = new UIAssetDescriptionVO("InventoryEquipmentItemWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/InventoryEquipmentItemWidget", ELayerName.Dialogs);
        /// <summary>
        /// "Levelup" is a single word in the name string, so the rule maps it to LEVELUP. It would
        /// become LEVEL_UP only if the string were written LevelUp, the way "RankUp" in the entries
        /// above becomes RANK_UP.
        /// </summary>
        public static readonly UIAssetDescriptionVO INVENTORY_EQUIPMENT_ITEM_WIDGET_WITHOUT_LEVELUP = new UIAssetDescriptionVO("InventoryEquipmentItemWidgetWithoutLevelup", "Prefabs/UserInterface/Dialogs/CharacterEquipment/InventoryEquipmentItemWidgetWithoutLevelup", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO RANK_UP_SLOT_WIDGET = new UIAssetDescriptionVO("RankUpSlotWidget", "Prefabs/UserInterface/Dialogs/CharacterEquipment/RankUpSlotWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_FUSION_DIALOG = new UIAssetDescriptionVO("CharacterFusionDialog", "Prefabs/UserInterface/Dialogs/CharacterFusion/CharacterFusionDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_DIALOG = new UIAssetDescriptionVO("CharacterManagementDialog", "Prefabs/UserInterface/Dialogs/CharacterManagement/CharacterManagementDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO COLLECTION_MAP_DIALOG = new UIAssetDescriptionVO("CollectionMapDialog", "Prefabs/UserInterface/Dialogs/CollectionMap/CollectionMapDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO DEFEAT_DIALOG = new UIAssetDescriptionVO("DefeatDialog", "Prefabs/UserInterface/Dialogs/Defeat/DefeatDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO FIGHTING_PIT_DIALOG = new UIAssetDescriptionVO("FightingPitDialog", "Prefabs/UserInterface/Dialogs/FightingPit/FightingPitDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO GACHA_DIALOG = new UIAssetDescriptionVO("GachaDialog", "Prefabs/UserInterface/Dialogs/Gacha/GachaDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO GACHA_RESULT_DIALOG = new UIAssetDescriptionVO("GachaResultDialog", "Prefabs/UserInterface/Dialogs/Gacha/GachaResultDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO HELP_DIALOG = new UIAssetDescriptionVO("HelpDialog", "Prefabs/UserInterface/Dialogs/Help/HelpDialog", ELayerName.Dialogs);
        /// <summary>
        /// A separate descriptor beside HELP_DIALOG, with its own name and path in the same Help
        /// folder and the same Dialogs layer. The two share no data.
        /// </summary>
        public static readonly UIAssetDescriptionVO HELP_DIALOG_OLD = new UIAssetDescriptionVO("HelpDialogOld", "Prefabs/UserInterface/Dialogs/Help/HelpDialogOld", ELayerName.Dialogs);
        /// <summary>
        /// The help widgets sit one folder deeper, under Help/Widgets, so their paths have an extra
        /// segment compared with HELP_DIALOG. Their layer still matches the top folder, Dialogs.
        /// </summary>
        public static readonly UIAssetDescriptionVO ADVENTURE_MODE_HELP_WIDGET = new UIAssetDescriptionVO("AdventureModeHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/AdventureModeHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CHAOS_MERGE_HELP_WIDGET = new UIAssetDescriptionVO("ChaosMergeHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/ChaosMergeHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO COMBAT_HELP_WIDGET = new UIAssetDescriptionVO("CombatHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/CombatHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO CORE_LOOP_HELP_WIDGET = new UIAssetDescriptionVO("CoreLoopHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/CoreLoopHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO FIGHTING_PIT_HELP_WIDGET = new UIAssetDescriptionVO("FightingPitHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/FightingPitHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO HERO_MANAGEMENT_HELP_WIDGET = new UIAssetDescriptionVO("HeroManagementHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/HeroManagementHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO INFAMY_RANKINGS_HELP_WIDGET = new UIAssetDescriptionVO("InfamyRankingsHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/InfamyRankingsHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO PROMOTION_HELP_WIDGET = new UIAssetDescriptionVO("PromotionHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/PromotionHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO RELICS_HELP_WIDGET = new UIAssetDescriptionVO("RelicsHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/RelicsHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO RELICS_LEVEL_UP_HELP_WIDGET = new UIAssetDescriptionVO("RelicsLevelUpHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/RelicsLevelUpHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO SQUAD_FORMATION_HELP_WIDGET = new UIAssetDescriptionVO("SquadFormationHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/SquadFormationHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO SUMMON_HELP_WIDGET = new UIAssetDescriptionVO("SummonHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/SummonHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO UPGRADE_HELP_WIDGET = new UIAssetDescriptionVO("UpgradeHelpWidget", "Prefabs/UserInterface/Dialogs/Help/Widgets/UpgradeHelpWidget", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO LEADERBOARD_DIALOG = new UIAssetDescriptionVO("LeaderboardDialog", "Prefabs/UserInterface/Dialogs/Leaderboard/LeaderboardDialog", ELayerName.Dialogs);
        /// <summary>
        /// The underscore and digits in "PrimeDayDialog_10000" pass through to the field name
        /// unchanged, giving PRIME_DAY_DIALOG_10000. The suffix is part of both the name and the
        /// path, so both must match the prefab file exactly.
        /// </summary>
        public static readonly UIAssetDescriptionVO PRIME_DAY_DIALOG_10000 = new UIAssetDescriptionVO("PrimeDayDialog_10000", "Prefabs/UserInterface/Dialogs/PrimeDay/PrimeDayDialog_10000", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO PRIME_DAY_SPECIAL_OFFER_ICON_10000 = new UIAssetDescriptionVO("PrimeDaySpecialOfferIcon_10000", "Prefabs/UserInterface/Dialogs/PrimeDay/PrimeDaySpecialOfferIcon_10000", ELayerName.Dialogs);
        /// <summary>
        /// Despite the word Popover, this prefab lives in the PrimeDay dialogs folder and gets the
        /// Dialogs layer, not Popovers. Its name string, "RewardPopover", differs from
        /// "RewardPopup" and "Reward" further down, so the three are separate descriptors.
        /// </summary>
        public static readonly UIAssetDescriptionVO REWARD_POPOVER = new UIAssetDescriptionVO("RewardPopover", "Prefabs/UserInterface/Dialogs/PrimeDay/RewardPopover", ELayerName.Dialogs);
        /// <summary>
        /// The PrimeTime entries carry no numeric suffix, unlike the two PrimeDay entries just
        /// above. Their names and paths follow the plain naming rule.
        /// </summary>
        public static readonly UIAssetDescriptionVO PRIME_TIME_DIALOG = new UIAssetDescriptionVO("PrimeTimeDialog", "Prefabs/UserInterface/Dialogs/PrimeTime/PrimeTimeDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO PRIME_TIME_SPECIAL_OFFER_ICON = new UIAssetDescriptionVO("PrimeTimeSpecialOfferIcon", "Prefabs/UserInterface/Dialogs/PrimeTime/PrimeTimeSpecialOfferIcon", ELayerName.Dialogs);
        /// <summary>
        /// "Pvp" is written with one leading capital, so the rule treats it as a single word and
        /// produces PVP_. Compare PLAYER_X_P_POPUP below, where the two capitals of "XP" become
        /// X_P.
        /// </summary>
        public static readonly UIAssetDescriptionVO PVP_RANKING_DIALOG = new UIAssetDescriptionVO("PvpRankingDialog", "Prefabs/UserInterface/Dialogs/PvpRanking/PvpRankingDialog", ELayerName.Dialogs);
        /// <summary>
        /// The shop dialog is in the Dialogs layer, while SHOP_PURCHASE_CONFIRMATION_POPUP further
        /// down is a separate prefab in the Popups layer. The layer separates the screen from its
        /// confirmation.
        /// </summary>
        public static readonly UIAssetDescriptionVO SHOP_DIALOG = new UIAssetDescriptionVO("ShopDialog", "Prefabs/UserInterface/Dialogs/Shop/ShopDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO TEAM_MANAGEMENT_DIALOG = new UIAssetDescriptionVO("TeamManagementDialog", "Prefabs/UserInterface/Dialogs/TeamManagement/TeamManagementDialog", ELayerName.Dialogs);
        public static readonly UIAssetDescriptionVO VICTORY_DIALOG = new UIAssetDescriptionVO("VictoryDialog", "Prefabs/UserInterface/Dialogs/Victory/VictoryDialog", ELayerName.Dialogs);
        /// <summary>
        /// Every entry from here through SERVER_SELECTION_DIALOG comes from the Overlay folder and
        /// takes the Overlay layer. This holds whatever the name ends in: Overlay, Popup, Toggle,
        /// Type or Dialog.
        /// </summary>
        public static readonly UIAssetDescriptionVO ACCOUNT_RESTORE_OVERLAY = new UIAssetDescriptionVO("AccountRestoreOverlay", "Prefabs/UserInterface/Overlay/AccountRestore/AccountRestoreOverlay", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO ADVISOR_BUBBLE_OVERLAY = new UIAssetDescriptionVO("AdvisorBubbleOverlay", "Prefabs/UserInterface/Overlay/Advisor/AdvisorBubbleOverlay", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO CURRENCY_CONVERSION_CONFIRMATION_POPUP = new UIAssetDescriptionVO("CurrencyConversionConfirmationPopup", "Prefabs/UserInterface/Overlay/Error/CurrencyConversionConfirmationPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO ERROR_POPUP = new UIAssetDescriptionVO("ErrorPopup", "Prefabs/UserInterface/Overlay/Error/ErrorPopup", ELayerName.Overlay);
        /// <summary>
        /// The three InfernalBot entries share one folder. BOT_TEST_TOGGLE and BOT_TEST_TYPE are
        /// not named as popups, but they still sit in the Overlay layer with BOT_INIT_POPUP.
        /// </summary>
        public static readonly UIAssetDescriptionVO BOT_INIT_POPUP = new UIAssetDescriptionVO("BotInitPopup", "Prefabs/UserInterface/Overlay/InfernalBot/BotInitPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO BOT_TEST_TOGGLE = new UIAssetDescriptionVO("BotTestToggle", "Prefabs/UserInterface/Overlay/InfernalBot/BotTestToggle", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO BOT_TEST_TYPE = new UIAssetDescriptionVO("BotTestType", "Prefabs/UserInterface/Overlay/InfernalBot/BotTestType", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO LOGIN_POPUP = new UIAssetDescriptionVO("LoginPopup", "Prefabs/UserInterface/Overlay/Login/LoginPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO WEB_LOGIN_POPUP = new UIAssetDescriptionVO("WebLoginPopup", "Prefabs/UserInterface/Overlay/Login/WebLoginPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO PLAYER_NAME_PROMPT_POPUP = new UIAssetDescriptionVO("PlayerNamePromptPopup", "Prefabs/UserInterface/Overlay/PlayerNamePrompt/PlayerNamePromptPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO REGISTRATION_CONFIRMATION_POPUP = new UIAssetDescriptionVO("RegistrationConfirmationPopup", "Prefabs/UserInterface/Overlay/Registration/RegistrationConfirmationPopup", ELayerName.Overlay);
        public static readonly UIAssetDescriptionVO SERVER_MAINTENANCE_NOTIFICATION_OVERLAY = new UIAssetDescriptionVO("ServerMaintenanceNotificationOverlay", "Prefabs/UserInterface/Overlay/ServerMaintenanceNotification/ServerMaintenanceNotificationOverlay", ELayerName.Overlay);
        /// <summary>
        /// Named as a dialog, but its prefab is in the Overlay folder and its layer is Overlay.
        /// Grouping descriptors by layer puts it with the overlays, not with the Dialogs entries
        /// such as SHOP_DIALOG.
        /// </summary>
        public static readonly UIAssetDescriptionVO SERVER_SELECTION_DIALOG = new UIAssetDescriptionVO("ServerSelectionDialog", "Prefabs/UserInterface/Overlay/ServerSelection/ServerSelectionDialog", ELayerName.Overlay);
        /// <summary>
        /// The Panels layer covers this entry through SKIP_PANEL. Each of these paths has one
        /// subfolder between Panels and the prefab name.
        /// </summary>
        public static readonly UIAssetDescriptionVO ADVENTURE_MODE_PANEL = new UIAssetDescriptionVO("AdventureModePanel", "Prefabs/UserInterface/Panels/AdventureMode/AdventureModePanel", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO COMBAT_PANEL = new UIAssetDescriptionVO("CombatPanel", "Prefabs/UserInterface/Panels/Combat/CombatPanel", ELayerName.Panels);
        /// <summary>
        /// END_COMBAT_PANEL lives in the Combat folder, while COMBAT_END_BUTTONS_PANEL has its own
        /// CombatEndButtons folder. The two names share words but point to different prefabs.
        /// </summary>
        public static readonly UIAssetDescriptionVO END_COMBAT_PANEL = new UIAssetDescriptionVO("EndCombatPanel", "Prefabs/UserInterface/Panels/Combat/EndCombatPanel", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO FIGHTING_PIT_COMBAT_PANEL = new UIAssetDescriptionVO("FightingPitCombatPanel", "Prefabs/UserInterface/Panels/Combat/FightingPitCombatPanel", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO SKILLS_PANEL = new UIAssetDescriptionVO("SkillsPanel", "Prefabs/UserInterface/Panels/Combat/SkillsPanel", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO COMBAT_END_BUTTONS_PANEL = new UIAssetDescriptionVO("CombatEndButtonsPanel", "Prefabs/UserInterface/Panels/CombatEndButtons/CombatEndButtonsPanel", ELayerName.Panels);
        /// <summary>
        /// A widget by name but in the Panels layer, since its prefab sits in the Home panel folder
        /// next to HOME_PANEL.
        /// </summary>
        public static readonly UIAssetDescriptionVO ALLIANCE_HOME_PANEL_WIDGET = new UIAssetDescriptionVO("AllianceHomePanelWidget", "Prefabs/UserInterface/Panels/Home/AllianceHomePanelWidget", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO HOME_PANEL = new UIAssetDescriptionVO("HomePanel", "Prefabs/UserInterface/Panels/Home/HomePanel", ELayerName.Panels);
        public static readonly UIAssetDescriptionVO SKIP_PANEL = new UIAssetDescriptionVO("SkipPanel", "Prefabs/UserInterface/Panels/Skip/SkipPanel", ELayerName.Panels);
        /// <summary>
        /// Only these two entries use the Popovers layer. Both paths sit directly in the Popovers
        /// folder with no subfolder, so the path has one segment fewer than most entries.
        /// </summary>
        public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_SKILL_TOOLTIP_POPOVER = new UIAssetDescriptionVO("CharacterManagementSkillTooltipPopover", "Prefabs/UserInterface/Popovers/CharacterManagementSkillTooltipPopover", ELayerName.Popovers);
        public static readonly UIAssetDescriptionVO COMBAT_SKILL_TOOLTIP_POPOVER = new UIAssetDescriptionVO("CombatSkillTooltipPopover", "Prefabs/UserInterface/Popovers/CombatSkillTooltipPopover", ELayerName.Popovers);
        /// <summary>
        /// The Popups layer starts here and runs through STAGE_INTRO. It includes items that are
        /// not popups by name, such as SETTINGS_TABBED_WIDGET, QUEST_ENTRY, REWARD and STAGE_INTRO.
        /// </summary>
        public static readonly UIAssetDescriptionVO ALLIANCE_SEASON_REWARD_POPUP = new UIAssetDescriptionVO("AllianceSeasonRewardPopup", "Prefabs/UserInterface/Popups/Alliance/AllianceSeasonRewardPopup", ELayerName.Popups);
        /// <summary>
        /// Distinct from JOIN_ALLIANCE_DIALOG: the name, path and layer all differ (Popups versus
        /// Dialogs). The two descriptors are not interchangeable.
        /// </summary>
        public static readonly UIAssetDescriptionVO JOIN_ALLIANCE_POPUP = new UIAssetDescriptionVO("JoinAlliancePopup", "Prefabs/UserInterface/Popups/Alliance/JoinAlliancePopup", ELayerName.Popups);
        /// <summary>
        /// Despite the name, this prefab is in the Popups layer, not Blockers. Its folder repeats
        /// its name, so the path ends in BlockingAreaPopup/BlockingAreaPopup.
        /// </summary>
        public static readonly UIAssetDescriptionVO BLOCKING_AREA_POPUP = new UIAssetDescriptionVO("BlockingAreaPopup", "Prefabs/UserInterface/Popups/BlockingAreaPopup/BlockingAreaPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_ACHIEVEMENTS_DETAILS_POPUP = new UIAssetDescriptionVO("CharacterAchievementsDetailsPopup", "Prefabs/UserInterface/Popups/CharacterDetails/CharacterAchievementsDetailsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_ASSIGN_UPGRADE_POINTS_POPUP = new UIAssetDescriptionVO("CharacterAssignUpgradePointsPopup", "Prefabs/UserInterface/Popups/CharacterDetails/CharacterAssignUpgradePointsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_CHAOS_MERGE_SUCCESS_POPUP = new UIAssetDescriptionVO("CharacterChaosMergeSuccessPopup", "Prefabs/UserInterface/Popups/CharacterDetails/CharacterChaosMergeSuccessPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_SIMPLE_DETAILS_POPUP = new UIAssetDescriptionVO("CharacterSimpleDetailsPopup", "Prefabs/UserInterface/Popups/CharacterDetails/CharacterSimpleDetailsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_UPGRADE_SUCCESS_POPUP = new UIAssetDescriptionVO("CharacterUpgradeSuccessPopup", "Prefabs/UserInterface/Popups/CharacterDetails/CharacterUpgradeSuccessPopup", ELayerName.Popups);
        /// <summary>
        /// The path is under CharacterDetails, not PlayerLevelUp, which holds
        /// PLAYER_LEVEL_UP_POPUP. The two player popups are separate assets in different folders.
        /// </summary>
        public static readonly UIAssetDescriptionVO PLAYER_X_P_POPUP = new UIAssetDescriptionVO("PlayerXPPopup", "Prefabs/UserInterface/Popups/CharacterDetails/PlayerXPPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO EQUIPMENT_EQUIP_CONFIRMATION_POPUP = new UIAssetDescriptionVO("EquipmentEquipConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterEquipment/EquipmentEquipConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO EQUIPMENT_IDENTIFY_CONFIRMATION_POPUP = new UIAssetDescriptionVO("EquipmentIdentifyConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterEquipment/EquipmentIdentifyConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO EQUIPMENT_RANK_UP_RESULTS_POPUP = new UIAssetDescriptionVO("EquipmentRankUpResultsPopup", "Prefabs/UserInterface/Popups/CharacterEquipment/EquipmentRankUpResultsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO EQUIPMENT_REPLACEMENT_CONFIRMATION_POPUP = new UIAssetDescriptionVO("EquipmentReplacementConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterEquipment/EquipmentReplacementConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO EQUIPMENT_UNEQUIP_CONFIRMATION_POPUP = new UIAssetDescriptionVO("EquipmentUnequipConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterEquipment/EquipmentUnequipConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_FUSION_RESULTS_POPUP = new UIAssetDescriptionVO("CharacterFusionResultsPopup", "Prefabs/UserInterface/Popups/CharacterMerge/CharacterFusionResultsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_MERGE_CONFIRMATION_POPUP = new UIAssetDescriptionVO("CharacterMergeConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterMerge/CharacterMergeConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_PROMOTION_RESULTS_POPUP = new UIAssetDescriptionVO("CharacterPromotionResultsPopup", "Prefabs/UserInterface/Popups/CharacterMerge/CharacterPromotionResultsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO CHARACTER_UPGRADE_CONFIRMATION_POPUP = new UIAssetDescriptionVO("CharacterUpgradeConfirmationPopup", "Prefabs/UserInterface/Popups/CharacterMerge/CharacterUpgradeConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO FEEDBACK_BOX_POPUP = new UIAssetDescriptionVO("FeedbackBoxPopup", "Prefabs/UserInterface/Popups/FeedbackBox/FeedbackBoxPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO GENERIC_POPUP = new UIAssetDescriptionVO("GenericPopup", "Prefabs/UserInterface/Popups/GenericPopup/GenericPopup", ELayerName.Popups);
        /// <summary>
        /// The folder is MultiReward while the name says Multiple, so this path is another one that
        /// cannot be rebuilt from the name.
        /// </summary>
        public static readonly UIAssetDescriptionVO MULTIPLE_REWARD_POPUP = new UIAssetDescriptionVO("MultipleRewardPopup", "Prefabs/UserInterface/Popups/MultiReward/MultipleRewardPopup", ELayerName.Popups);
        /// <summary>
        /// The Options folder groups six entries, all in the Popups layer. SETTINGS_TABBED_WIDGET
        /// is a widget by name but shares that layer with SETTINGS_POPUP.
        /// </summary>
        public static readonly UIAssetDescriptionVO CHANGE_GRAPHICS_QUALITY_POPUP = new UIAssetDescriptionVO("ChangeGraphicsQualityPopup", "Prefabs/UserInterface/Popups/Options/ChangeGraphicsQualityPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO DOWNLOAD_ALL_ASSETS_POPUP = new UIAssetDescriptionVO("DownloadAllAssetsPopup", "Prefabs/UserInterface/Popups/Options/DownloadAllAssetsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO LANGUAGE_CHANGE_CONFIRMATION_POPUP = new UIAssetDescriptionVO("LanguageChangeConfirmationPopup", "Prefabs/UserInterface/Popups/Options/LanguageChangeConfirmationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO LANGUAGE_SELECTION_POPUP = new UIAssetDescriptionVO("LanguageSelectionPopup", "Prefabs/UserInterface/Popups/Options/LanguageSelectionPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO SETTINGS_POPUP = new UIAssetDescriptionVO("SettingsPopup", "Prefabs/UserInterface/Popups/Options/SettingsPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO SETTINGS_TABBED_WIDGET = new UIAssetDescriptionVO("SettingsTabbedWidget", "Prefabs/UserInterface/Popups/Options/SettingsTabbedWidget", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO PATCH_NOTE_POPUP = new UIAssetDescriptionVO("PatchNotePopup", "Prefabs/UserInterface/Popups/PatchNote/PatchNotePopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO PAUSE_POPUP = new UIAssetDescriptionVO("PausePopup", "Prefabs/UserInterface/Popups/Pause/PausePopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO PLAYER_LEVEL_UP_POPUP = new UIAssetDescriptionVO("PlayerLevelUpPopup", "Prefabs/UserInterface/Popups/PlayerLevelUp/PlayerLevelUpPopup", ELayerName.Popups);
        /// <summary>
        /// These three PvpRanking popups are in the Popups layer, while PVP_RANKING_DIALOG above is
        /// in Dialogs. Each has its own path, so a ranking screen and its popups are separate
        /// descriptors.
        /// </summary>
        public static readonly UIAssetDescriptionVO PVP_FORMATION_POPUP = new UIAssetDescriptionVO("PvpFormationPopup", "Prefabs/UserInterface/Popups/PvpRanking/PvpFormationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO PVP_RANKING_NEW_DIVISION_POPUP = new UIAssetDescriptionVO("PvpRankingNewDivisionPopup", "Prefabs/UserInterface/Popups/PvpRanking/PvpRankingNewDivisionPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO PVP_RANKING_SEASON_REWARD_POPUP = new UIAssetDescriptionVO("PvpRankingSeasonRewardPopup", "Prefabs/UserInterface/Popups/PvpRanking/PvpRankingSeasonRewardPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO INTRO_QUEST_POPUP = new UIAssetDescriptionVO("IntroQuestPopup", "Prefabs/UserInterface/Popups/Quest/IntroQuestPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO MULTIPLE_QUEST_POPUP = new UIAssetDescriptionVO("MultipleQuestPopup", "Prefabs/UserInterface/Popups/Quest/MultipleQuestPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO QUEST_COMPLETE_NOTIFICATION_POPUP = new UIAssetDescriptionVO("QuestCompleteNotificationPopup", "Prefabs/UserInterface/Popups/Quest/QuestCompleteNotificationPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO QUEST_COMPLETE_POPUP = new UIAssetDescriptionVO("QuestCompletePopup", "Prefabs/UserInterface/Popups/Quest/QuestCompletePopup", ELayerName.Popups);
        /// <summary>
        /// QUEST_ENTRY and REWARD have no Popup suffix, yet they sit in the Quest popups folder and
        /// take the Popups layer.
        /// </summary>
        public static readonly UIAssetDescriptionVO QUEST_ENTRY = new UIAssetDescriptionVO("QuestEntry", "Prefabs/UserInterface/Popups/Quest/QuestEntry", ELayerName.Popups);
        /// <summary>
        /// The name string is just "Reward", which maps to the one-word field REWARD. It differs
        /// from "RewardPopup" and "RewardPopover", so each of the three yields its own descriptor.
        /// </summary>
        public static readonly UIAssetDescriptionVO REWARD = new UIAssetDescriptionVO("Reward", "Prefabs/UserInterface/Popups/Quest/Reward", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO RATING_POPUP = new UIAssetDescriptionVO("RatingPopup", "Prefabs/UserInterface/Popups/Rating/RatingPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO REWARD_POPUP = new UIAssetDescriptionVO("RewardPopup", "Prefabs/UserInterface/Popups/Reward/RewardPopup", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO SHOP_PURCHASE_CONFIRMATION_POPUP = new UIAssetDescriptionVO("ShopPurchaseConfirmationPopup", "Prefabs/UserInterface/Popups/Shop/ShopPurchaseConfirmationPopup", ELayerName.Popups);
        /// <summary>
        /// These two skill popups are in the Popups layer, while COMBAT_SKILL_TOOLTIP_POPOVER above
        /// uses Popovers. The layer argument separates them, not the shared word Skill.
        /// </summary>
        public static readonly UIAssetDescriptionVO COMBAT_SKILL_POPUP_ENEMY = new UIAssetDescriptionVO("CombatSkillPopupEnemy", "Prefabs/UserInterface/Popups/SkillPopups/CombatSkillPopupEnemy", ELayerName.Popups);
        public static readonly UIAssetDescriptionVO COMBAT_SKILL_POPUP_HERO = new UIAssetDescriptionVO("CombatSkillPopupHero", "Prefabs/UserInterface/Popups/SkillPopups/CombatSkillPopupHero", ELayerName.Popups);
        /// <summary>
        /// The folder repeats the name, as with BlockingAreaPopup, so the path ends in
        /// StageIntro/StageIntro and the layer is Popups.
        /// </summary>
        public static readonly UIAssetDescriptionVO STAGE_INTRO = new UIAssetDescriptionVO("StageIntro", "Prefabs/UserInterface/Popups/StageIntro/StageIntro", ELayerName.Popups);
        /// <summary>
        /// The last two entries use the StatusBar layer even though their names end in Panel. Their
        /// paths add a Headers subfolder under StatusBar.
        /// </summary>
        public static readonly UIAssetDescriptionVO MAIN_STATUS_BAR_PANEL = new UIAssetDescriptionVO("MainStatusBarPanel", "Prefabs/UserInterface/StatusBar/Headers/MainStatusBarPanel", ELayerName.StatusBar);
        /// <summary>
        /// The OldStyle variant is a separate prefab with its own name and path, in the same
        /// Headers folder and StatusBar layer as MAIN_STATUS_BAR_PANEL.
        /// </summary>
        public static readonly UIAssetDescriptionVO MAIN_STATUS_BAR_PANEL_OLD_STYLE = new UIAssetDescriptionVO("MainStatusBarPanelOldStyle", "Prefabs/UserInterface/StatusBar/Headers/MainStatusBarPanelOldStyle", ELayerName.StatusBar);
    }
}
