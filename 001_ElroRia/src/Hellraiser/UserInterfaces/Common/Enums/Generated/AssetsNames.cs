/*
 * Defines a fixed table of user-interface asset descriptors. Each public static readonly field
 * holds one UIAssetDescriptionVO built from three things: an asset name, a slash-separated path
 * under "Prefabs/UserInterface", and ELayerName.Unknown. The descriptors cover buttons, toggles,
 * icons, input fields and widgets, and are reached through the type name. Nothing is computed
 * beyond constructing these objects once, during static initialization of AssetsNames, after which
 * every reader shares the same instances. No field refers to another, so the order of
 * initialization does not matter.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated
{

  using ElroRia.RockyCore.UserInterfaces.Enums;
  using ElroRia.RockyCore.UserInterfaces.VOs;
  /// <summary>
  /// Every member is static, so descriptors are reached as AssetsNames.BACK_BUTTON. Each field name
  /// follows the same rule. Take the asset name, put an underscore before each uppercase letter
  /// except a leading one, let digits and lowercase letters join the word before them, then
  /// uppercase the result. So BackButton gives BACK_BUTTON and PlayerXPBarWidget gives
  /// PLAYER_X_P_BAR_WIDGET. Because the fields are static readonly, no code can reassign one after
  /// initialization. Whether a descriptor's own contents can change depends on
  /// UIAssetDescriptionVO.
  /// </summary>
  public class AssetsNames
  {    
    /// <summary>
    /// Every constructor call passes three arguments in the same order: asset name, path, layer.
    /// The name always equals the last path segment, as "AlertButton" ends
    /// "Prefabs/UserInterface/Buttons/AlertButton". The path has no leading slash and no file
    /// extension. All 212 entries pass ELayerName.Unknown, so the table gives no entry a layer of
    /// its own. This entry and the next 44 sit directly under the Buttons folder.
    /// </summary>
    public static readonly UIAssetDescriptionVO ALERT_BUTTON = new UIAssetDescriptionVO("AlertButton", "Prefabs/UserInterface/Buttons/AlertButton", ELayerName.Unknown);
    /// <summary>
    /// The digit in "AlertButton2Lines" joins the word before it rather than starting a new one.
    /// Only an uppercase letter inserts an underscore, so the field is ALERT_BUTTON2_LINES and not
    /// ALERT_BUTTON_2_LINES.
    /// </summary>
    public static readonly UIAssetDescriptionVO ALERT_BUTTON2_LINES = new UIAssetDescriptionVO("AlertButton2Lines", "Prefabs/UserInterface/Buttons/AlertButton2Lines", ELayerName.Unknown);
    /// <summary>
    /// Entries inside one folder are sorted by asset name without regard to case. "AlertButton",
    /// "AlertButton2Lines" and "AlertButtonBigText" follow each other because '2' sorts before 'B'
    /// after the shared prefix. Each initializer stands alone, so moving an entry changes no value;
    /// the order only keeps the table searchable.
    /// </summary>
    public static readonly UIAssetDescriptionVO ALERT_BUTTON_BIG_TEXT = new UIAssetDescriptionVO("AlertButtonBigText", "Prefabs/UserInterface/Buttons/AlertButtonBigText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BACK_BUTTON = new UIAssetDescriptionVO("BackButton", "Prefabs/UserInterface/Buttons/BackButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_ARROW_BUTTON = new UIAssetDescriptionVO("BlueArrowButton", "Prefabs/UserInterface/Buttons/BlueArrowButton", ELayerName.Unknown);
    /// <summary>
    /// Nine entries from here share the prefix "BlueButton". Each is a separate descriptor with its
    /// own path, so editing one path leaves the other eight descriptors as they were.
    /// </summary>
    public static readonly UIAssetDescriptionVO BLUE_BUTTON = new UIAssetDescriptionVO("BlueButton", "Prefabs/UserInterface/Buttons/BlueButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_HIGHLIGHTED = new UIAssetDescriptionVO("BlueButtonHighlighted", "Prefabs/UserInterface/Buttons/BlueButtonHighlighted", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_NEW_TAB = new UIAssetDescriptionVO("BlueButtonNewTab", "Prefabs/UserInterface/Buttons/BlueButtonNewTab", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_BADGE = new UIAssetDescriptionVO("BlueButtonWithBadge", "Prefabs/UserInterface/Buttons/BlueButtonWithBadge", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_COST_CHECK = new UIAssetDescriptionVO("BlueButtonWithCostCheck", "Prefabs/UserInterface/Buttons/BlueButtonWithCostCheck", ELayerName.Unknown);
    /// <summary>
    /// Within the WithCostCheck group, the comparison passes the common prefix
    /// "BlueButtonWithCostCheck" and then compares 'F', 'H' and 'I'. That puts ForRelics before
    /// Highlighted, and Highlighted before Inl.
    /// </summary>
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_COST_CHECK_FOR_RELICS = new UIAssetDescriptionVO("BlueButtonWithCostCheckForRelics", "Prefabs/UserInterface/Buttons/BlueButtonWithCostCheckForRelics", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_COST_CHECK_HIGHLIGHTED = new UIAssetDescriptionVO("BlueButtonWithCostCheckHighlighted", "Prefabs/UserInterface/Buttons/BlueButtonWithCostCheckHighlighted", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_COST_CHECK_INL = new UIAssetDescriptionVO("BlueButtonWithCostCheckInl", "Prefabs/UserInterface/Buttons/BlueButtonWithCostCheckInl", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_BUTTON_WITH_ICON_LEFT = new UIAssetDescriptionVO("BlueButtonWithIconLeft", "Prefabs/UserInterface/Buttons/BlueButtonWithIconLeft", ELayerName.Unknown);
    /// <summary>
    /// Sorting goes letter by letter, not by word. "BlueG" follows "BlueB", so this toggle comes
    /// after every BlueButton entry and before "BlueToggleButton".
    /// </summary>
    public static readonly UIAssetDescriptionVO BLUE_GREEN_ANIMATED_TOGGLE = new UIAssetDescriptionVO("BlueGreenAnimatedToggle", "Prefabs/UserInterface/Buttons/BlueGreenAnimatedToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLUE_TOGGLE_BUTTON = new UIAssetDescriptionVO("BlueToggleButton", "Prefabs/UserInterface/Buttons/BlueToggleButton", ELayerName.Unknown);
    /// <summary>
    /// The colour word leads the name, so DarkBlueButton sorts under D, away from the Blue entries
    /// above. Alphabetical order does not group entries by style.
    /// </summary>
    public static readonly UIAssetDescriptionVO DARK_BLUE_BUTTON = new UIAssetDescriptionVO("DarkBlueButton", "Prefabs/UserInterface/Buttons/DarkBlueButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO DIFFICUTY_TOGGLE = new UIAssetDescriptionVO("DifficutyToggle", "Prefabs/UserInterface/Buttons/DifficutyToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO EXPAND_TOGGLE = new UIAssetDescriptionVO("ExpandToggle", "Prefabs/UserInterface/Buttons/ExpandToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO FACEBOOK_BUTTON = new UIAssetDescriptionVO("FacebookButton", "Prefabs/UserInterface/Buttons/FacebookButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO FACEBOOK_CONNECTED_BUTTON = new UIAssetDescriptionVO("FacebookConnectedButton", "Prefabs/UserInterface/Buttons/FacebookConnectedButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO GREEN_REWARD_BUTTON = new UIAssetDescriptionVO("GreenRewardButton", "Prefabs/UserInterface/Buttons/GreenRewardButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HERO_TOGGLE = new UIAssetDescriptionVO("HeroToggle", "Prefabs/UserInterface/Buttons/HeroToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO INTRO_SOUND_TOGGLE_BUTTON = new UIAssetDescriptionVO("IntroSoundToggleButton", "Prefabs/UserInterface/Buttons/IntroSoundToggleButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO INVISIBLE_BUTTON = new UIAssetDescriptionVO("InvisibleButton", "Prefabs/UserInterface/Buttons/InvisibleButton", ELayerName.Unknown);
    /// <summary>
    /// The three Old entries pair with the three under Buttons/NewLayoutButtons further down by
    /// their endings: Close, Help and Settings. Choosing OLD_CLOSE_BUTTON instead of CLOSE_BUTTON
    /// selects a different asset name and a different folder, not just a different label.
    /// </summary>
    public static readonly UIAssetDescriptionVO OLD_CLOSE_BUTTON = new UIAssetDescriptionVO("OldCloseButton", "Prefabs/UserInterface/Buttons/OldCloseButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO OLD_HELP_BUTTON = new UIAssetDescriptionVO("OldHelpButton", "Prefabs/UserInterface/Buttons/OldHelpButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO OLD_SETTINGS_BUTTON = new UIAssetDescriptionVO("OldSettingsButton", "Prefabs/UserInterface/Buttons/OldSettingsButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ORANGE_BUTTON = new UIAssetDescriptionVO("OrangeButton", "Prefabs/UserInterface/Buttons/OrangeButton", ELayerName.Unknown);
    /// <summary>
    /// "OrangeButtonPriceTag" sorts before the two WithCostCheck variants because after
    /// "OrangeButton" the 'P' precedes 'W'.
    /// </summary>
    public static readonly UIAssetDescriptionVO ORANGE_BUTTON_PRICE_TAG = new UIAssetDescriptionVO("OrangeButtonPriceTag", "Prefabs/UserInterface/Buttons/OrangeButtonPriceTag", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ORANGE_BUTTON_WITH_COST_CHECK = new UIAssetDescriptionVO("OrangeButtonWithCostCheck", "Prefabs/UserInterface/Buttons/OrangeButtonWithCostCheck", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ORANGE_BUTTON_WITH_COST_CHECK_INL = new UIAssetDescriptionVO("OrangeButtonWithCostCheckInl", "Prefabs/UserInterface/Buttons/OrangeButtonWithCostCheckInl", ELayerName.Unknown);
    /// <summary>
    /// This button's asset name contains "PatchNotes", while the description widget further down
    /// lives in a folder named "PatchNote". Each path string has to be written exactly as it
    /// stands, since nothing derives one string from the other.
    /// </summary>
    public static readonly UIAssetDescriptionVO PATCH_NOTES_BUTTON = new UIAssetDescriptionVO("PatchNotesButton", "Prefabs/UserInterface/Buttons/PatchNotesButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO RESUME_PLAY_BUTTON = new UIAssetDescriptionVO("ResumePlayButton", "Prefabs/UserInterface/Buttons/ResumePlayButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SEARCH_TOGGLE = new UIAssetDescriptionVO("SearchToggle", "Prefabs/UserInterface/Buttons/SearchToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SELL_TOGGLE = new UIAssetDescriptionVO("SellToggle", "Prefabs/UserInterface/Buttons/SellToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SLIDING_CLOSE_BUTTON = new UIAssetDescriptionVO("SlidingCloseButton", "Prefabs/UserInterface/Buttons/SlidingCloseButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SLOT_LOCK_TOGGLE = new UIAssetDescriptionVO("SlotLockToggle", "Prefabs/UserInterface/Buttons/SlotLockToggle", ELayerName.Unknown);
    /// <summary>
    /// The button here and SOCIAL_CONNECT_WIDGET under Widgets/Settings share the "SocialConnect"
    /// prefix. Only their last word and their folders tell them apart.
    /// </summary>
    public static readonly UIAssetDescriptionVO SOCIAL_CONNECT_BUTTON = new UIAssetDescriptionVO("SocialConnectButton", "Prefabs/UserInterface/Buttons/SocialConnectButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SORTING_TOGGLE = new UIAssetDescriptionVO("SortingToggle", "Prefabs/UserInterface/Buttons/SortingToggle", ELayerName.Unknown);
    /// <summary>
    /// TabbedButton and TabbedButtonWithHighlight are two separate assets. The constructor call
    /// takes no option besides name, path and layer, so the highlight difference is carried by the
    /// asset at its own path.
    /// </summary>
    public static readonly UIAssetDescriptionVO TABBED_BUTTON = new UIAssetDescriptionVO("TabbedButton", "Prefabs/UserInterface/Buttons/TabbedButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TABBED_BUTTON_WITH_HIGHLIGHT = new UIAssetDescriptionVO("TabbedButtonWithHighlight", "Prefabs/UserInterface/Buttons/TabbedButtonWithHighlight", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TEXT_ONLY_BUTTON = new UIAssetDescriptionVO("TextOnlyButton", "Prefabs/UserInterface/Buttons/TextOnlyButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO VISIBILITY_TOGGLE = new UIAssetDescriptionVO("VisibilityToggle", "Prefabs/UserInterface/Buttons/VisibilityToggle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO YELLOW_ARROW_BUTTON = new UIAssetDescriptionVO("YellowArrowButton", "Prefabs/UserInterface/Buttons/YellowArrowButton", ELayerName.Unknown);
    /// <summary>
    /// This is the first entry from a subfolder of Buttons. A folder's own assets come before its
    /// subfolders, so Buttons/NewLayoutButtons starts only after YellowArrowButton even though 'N'
    /// sorts before 'Y'. Folders are walked depth first, in the same case-insensitive order used
    /// for names.
    /// </summary>
    public static readonly UIAssetDescriptionVO CLOSE_BUTTON = new UIAssetDescriptionVO("CloseButton", "Prefabs/UserInterface/Buttons/NewLayoutButtons/CloseButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HELP_BUTTON = new UIAssetDescriptionVO("HelpButton", "Prefabs/UserInterface/Buttons/NewLayoutButtons/HelpButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SETTINGS_BUTTON = new UIAssetDescriptionVO("SettingsButton", "Prefabs/UserInterface/Buttons/NewLayoutButtons/SettingsButton", ELayerName.Unknown);
    /// <summary>
    /// The five PanelButtons entries close the Buttons tree. Their field names carry no folder
    /// hint, so HOME_BUTTON and MAP_BUTTON read like root-level buttons even though their paths run
    /// one folder deeper.
    /// </summary>
    public static readonly UIAssetDescriptionVO FIGHTING_PIT_BUTTON = new UIAssetDescriptionVO("FightingPitButton", "Prefabs/UserInterface/Buttons/PanelButtons/FightingPitButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HOME_BUTTON = new UIAssetDescriptionVO("HomeButton", "Prefabs/UserInterface/Buttons/PanelButtons/HomeButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO MAP_BUTTON = new UIAssetDescriptionVO("MapButton", "Prefabs/UserInterface/Buttons/PanelButtons/MapButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO NEXT_STAGE_BUTTON = new UIAssetDescriptionVO("NextStageButton", "Prefabs/UserInterface/Buttons/PanelButtons/NextStageButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO REPLAY_BUTTON = new UIAssetDescriptionVO("ReplayButton", "Prefabs/UserInterface/Buttons/PanelButtons/ReplayButton", ELayerName.Unknown);
    /// <summary>
    /// The second path segment changes from Buttons to Common here, for three entries. Top-level
    /// folders appear in the order Buttons, Common, Icons, Inputfields, Widgets.
    /// </summary>
    public static readonly UIAssetDescriptionVO ASYNC_SPRITE_LOADER = new UIAssetDescriptionVO("AsyncSpriteLoader", "Prefabs/UserInterface/Common/AsyncSpriteLoader", ELayerName.Unknown);
    /// <summary>
    /// Consecutive capitals each start a word, so "UIClickEffect" becomes U_I_CLICK_EFFECT, and a
    /// search for UI_CLICK_EFFECT finds nothing. Its sibling WorldSpaceClickEffect sits in the same
    /// Common folder.
    /// </summary>
    public static readonly UIAssetDescriptionVO U_I_CLICK_EFFECT = new UIAssetDescriptionVO("UIClickEffect", "Prefabs/UserInterface/Common/UIClickEffect", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO WORLD_SPACE_CLICK_EFFECT = new UIAssetDescriptionVO("WorldSpaceClickEffect", "Prefabs/UserInterface/Common/WorldSpaceClickEffect", ELayerName.Unknown);
    /// <summary>
    /// Icons holds five entries of its own before its PvpRanking subfolder. "CharacterIconWidget"
    /// precedes "CharacterInfoIconsWidget" because, after "CharacterI", 'c' sorts before 'n'.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHAOS_MERGE_ICON_WIDGET = new UIAssetDescriptionVO("ChaosMergeIconWidget", "Prefabs/UserInterface/Icons/ChaosMergeIconWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ICON_WIDGET = new UIAssetDescriptionVO("CharacterIconWidget", "Prefabs/UserInterface/Icons/CharacterIconWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_INFO_ICONS_WIDGET = new UIAssetDescriptionVO("CharacterInfoIconsWidget", "Prefabs/UserInterface/Icons/CharacterInfoIconsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_CHARACTER_ICON_WIDGET = new UIAssetDescriptionVO("CollectionMapCharacterIconWidget", "Prefabs/UserInterface/Icons/CollectionMapCharacterIconWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO EQUIPMENT_ICON = new UIAssetDescriptionVO("EquipmentIcon", "Prefabs/UserInterface/Icons/EquipmentIcon", ELayerName.Unknown);
    /// <summary>
    /// PvpSeasonIcon is the only entry in Icons/PvpRanking. A second PvpRanking folder under
    /// Widgets appears further down, so the last folder name alone does not tell where a descriptor
    /// points; the full path does.
    /// </summary>
    public static readonly UIAssetDescriptionVO PVP_SEASON_ICON = new UIAssetDescriptionVO("PvpSeasonIcon", "Prefabs/UserInterface/Icons/PvpRanking/PvpSeasonIcon", ELayerName.Unknown);
    /// <summary>
    /// Every path through Inputfields writes it with a lowercase f, unlike the camel-case asset
    /// names. Path segments are copied exactly and are not derived from field names.
    /// </summary>
    public static readonly UIAssetDescriptionVO DEFAULT_INPUT_FIELD = new UIAssetDescriptionVO("DefaultInputField", "Prefabs/UserInterface/Inputfields/DefaultInputField", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HEADLINE_INPUT_FIELD = new UIAssetDescriptionVO("HeadlineInputField", "Prefabs/UserInterface/Inputfields/HeadlineInputField", ELayerName.Unknown);
    /// <summary>
    /// In "Stepper154px" both the digits and the lowercase "px" join "Stepper". No uppercase letter
    /// follows, so the field is STEPPER154PX with no underscore at all.
    /// </summary>
    public static readonly UIAssetDescriptionVO STEPPER154PX = new UIAssetDescriptionVO("Stepper154px", "Prefabs/UserInterface/Inputfields/Stepper154px", ELayerName.Unknown);
    /// <summary>
    /// The Widgets tree starts here and holds 147 of the 212 entries. AdventureMode comes first
    /// with eight, so "AdventureModeWorldRewardWidget" precedes "ChallangeEntryWidget" by plain
    /// case-insensitive order.
    /// </summary>
    public static readonly UIAssetDescriptionVO ADVENTURE_MODE_STAGE_DETAILS_WIDGET = new UIAssetDescriptionVO("AdventureModeStageDetailsWidget", "Prefabs/UserInterface/Widgets/AdventureMode/AdventureModeStageDetailsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ADVENTURE_MODE_STAGE_ENTRY = new UIAssetDescriptionVO("AdventureModeStageEntry", "Prefabs/UserInterface/Widgets/AdventureMode/AdventureModeStageEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ADVENTURE_MODE_WORLD_REWARD_WIDGET = new UIAssetDescriptionVO("AdventureModeWorldRewardWidget", "Prefabs/UserInterface/Widgets/AdventureMode/AdventureModeWorldRewardWidget", ELayerName.Unknown);
    /// <summary>
    /// ChallangeEntryWidget sorts before ChallengesWidget because, after "Chall", 'a' comes before
    /// 'e'. Field names and path strings use these names exactly as written.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHALLANGE_ENTRY_WIDGET = new UIAssetDescriptionVO("ChallangeEntryWidget", "Prefabs/UserInterface/Widgets/AdventureMode/ChallangeEntryWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHALLENGES_WIDGET = new UIAssetDescriptionVO("ChallengesWidget", "Prefabs/UserInterface/Widgets/AdventureMode/ChallengesWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO POTENCIAL_REWARD_WIDGET = new UIAssetDescriptionVO("PotencialRewardWidget", "Prefabs/UserInterface/Widgets/AdventureMode/PotencialRewardWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SIMPLE_CHAR_LIST_WIDGET = new UIAssetDescriptionVO("SimpleCharListWidget", "Prefabs/UserInterface/Widgets/AdventureMode/SimpleCharListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO STAGE_STARS_WIDGETS = new UIAssetDescriptionVO("StageStarsWidgets", "Prefabs/UserInterface/Widgets/AdventureMode/StageStarsWidgets", ELayerName.Unknown);
    /// <summary>
    /// Alliance holds twenty entries of its own, followed by nine in its AllianceChat subfolder.
    /// </summary>
    public static readonly UIAssetDescriptionVO ALLIANCE_CREST_WIDGET = new UIAssetDescriptionVO("AllianceCrestWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceCrestWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_INFO_TABBED_WIDGET = new UIAssetDescriptionVO("AllianceInfoTabbedWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceInfoTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_INFO_WIDGET = new UIAssetDescriptionVO("AllianceInfoWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_MEMBER_INFO_WIDGET = new UIAssetDescriptionVO("AllianceMemberInfoWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceMemberInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_MEMBER_LIST_WIDGET = new UIAssetDescriptionVO("AllianceMemberListWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceMemberListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_PROPOSALS_WIDGET = new UIAssetDescriptionVO("AllianceProposalsWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceProposalsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_RANKING_INFO_WIDGET = new UIAssetDescriptionVO("AllianceRankingInfoWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceRankingInfoWidget", ELayerName.Unknown);
    /// <summary>
    /// This pair shows that the comparison ignores case. "AllianceSeasonRewardsTierEntry" comes
    /// before "AllianceSeasonRewardTiersWidget" because 's' precedes 't' once both are folded to
    /// one case. By raw character codes, uppercase 'T' would sort first and the two would swap.
    /// </summary>
    public static readonly UIAssetDescriptionVO ALLIANCE_SEASON_REWARDS_TIER_ENTRY = new UIAssetDescriptionVO("AllianceSeasonRewardsTierEntry", "Prefabs/UserInterface/Widgets/Alliance/AllianceSeasonRewardsTierEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ALLIANCE_SEASON_REWARD_TIERS_WIDGET = new UIAssetDescriptionVO("AllianceSeasonRewardTiersWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceSeasonRewardTiersWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CREATE_ALLIANCE_WIDGET = new UIAssetDescriptionVO("CreateAllianceWidget", "Prefabs/UserInterface/Widgets/Alliance/CreateAllianceWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO JOIN_ALIANCE_TABBED_WIDGET = new UIAssetDescriptionVO("JoinAlianceTabbedWidget", "Prefabs/UserInterface/Widgets/Alliance/JoinAlianceTabbedWidget", ELayerName.Unknown);
    /// <summary>
    /// LanguageEntry and LanguageSelectionWidget live under Alliance, but their field names give no
    /// hint of that folder. Only the path shows where each sits.
    /// </summary>
    public static readonly UIAssetDescriptionVO LANGUAGE_ENTRY = new UIAssetDescriptionVO("LanguageEntry", "Prefabs/UserInterface/Widgets/Alliance/LanguageEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LANGUAGE_SELECTION_WIDGET = new UIAssetDescriptionVO("LanguageSelectionWidget", "Prefabs/UserInterface/Widgets/Alliance/LanguageSelectionWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO MEMBER_MANAGEMENT_WIDGET = new UIAssetDescriptionVO("MemberManagementWidget", "Prefabs/UserInterface/Widgets/Alliance/MemberManagementWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO MEMBER_OPTION_ENTRY = new UIAssetDescriptionVO("MemberOptionEntry", "Prefabs/UserInterface/Widgets/Alliance/MemberOptionEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SEARCH_ALLIANCE_WIDGET = new UIAssetDescriptionVO("SearchAllianceWidget", "Prefabs/UserInterface/Widgets/Alliance/SearchAllianceWidget", ELayerName.Unknown);
    /// <summary>
    /// ShortAllianceInfoWidget here and ShortAllianceInfoEntry under Leaderboard differ in their
    /// last word and in their folder. They are distinct descriptors, and neither refers to the
    /// other.
    /// </summary>
    public static readonly UIAssetDescriptionVO SHORT_ALLIANCE_INFO_WIDGET = new UIAssetDescriptionVO("ShortAllianceInfoWidget", "Prefabs/UserInterface/Widgets/Alliance/ShortAllianceInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SHORT_RECOMMENDED_ALLIANCE_INFO = new UIAssetDescriptionVO("ShortRecommendedAllianceInfo", "Prefabs/UserInterface/Widgets/Alliance/ShortRecommendedAllianceInfo", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TYRANNY_POINTS_BREAKDOWN_WIDGET = new UIAssetDescriptionVO("TyrannyPointsBreakdownWidget", "Prefabs/UserInterface/Widgets/Alliance/TyrannyPointsBreakdownWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TYRANNY_REWARD_WIDGET = new UIAssetDescriptionVO("TyrannyRewardWidget", "Prefabs/UserInterface/Widgets/Alliance/TyrannyRewardWidget", ELayerName.Unknown);
    /// <summary>
    /// AllianceChat is nested under Alliance, so these nine paths carry two folders after Widgets.
    /// They follow all twenty direct Alliance entries because subfolders come after a folder's own
    /// assets.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHAT_DATE_ENTRY = new UIAssetDescriptionVO("ChatDateEntry", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatDateEntry", ELayerName.Unknown);
    /// <summary>
    /// The Others and Self message entries are two separate assets with separate descriptors;
    /// choosing between them means choosing a field.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHAT_MESSAGE_ENTRY_OTHERS = new UIAssetDescriptionVO("ChatMessageEntryOthers", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatMessageEntryOthers", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHAT_MESSAGE_ENTRY_SELF = new UIAssetDescriptionVO("ChatMessageEntrySelf", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatMessageEntrySelf", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHAT_NOTIFICATION_ENTRY = new UIAssetDescriptionVO("ChatNotificationEntry", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatNotificationEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHAT_NOTIFICATION_WIDGET = new UIAssetDescriptionVO("ChatNotificationWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatNotificationWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHAT_UNREAD_MESSAGE_ENTRY = new UIAssetDescriptionVO("ChatUnreadMessageEntry", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/ChatUnreadMessageEntry", ELayerName.Unknown);
    /// <summary>
    /// OnlineMemberEntry precedes OnlineMembersPopoverListWidget and OnlineMembersWidget. After
    /// "OnlineMember", 'E' sorts before 's' once case is folded.
    /// </summary>
    public static readonly UIAssetDescriptionVO ONLINE_MEMBER_ENTRY = new UIAssetDescriptionVO("OnlineMemberEntry", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/OnlineMemberEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ONLINE_MEMBERS_POPOVER_LIST_WIDGET = new UIAssetDescriptionVO("OnlineMembersPopoverListWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/OnlineMembersPopoverListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO ONLINE_MEMBERS_WIDGET = new UIAssetDescriptionVO("OnlineMembersWidget", "Prefabs/UserInterface/Widgets/Alliance/AllianceChat/OnlineMembersWidget", ELayerName.Unknown);
    /// <summary>
    /// AppRating holds a single entry, yet it still appears in the path as a folder of its own.
    /// </summary>
    public static readonly UIAssetDescriptionVO APP_RATING_WIDGET = new UIAssetDescriptionVO("AppRatingWidget", "Prefabs/UserInterface/Widgets/AppRating/AppRatingWidget", ELayerName.Unknown);
    /// <summary>
    /// CharacterDetails starts here with fourteen direct entries, followed by the seven entries of
    /// its CharStatusWidgets subfolder.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHARACTER_ACHIEVEMENT_DETAILS_TOOGLE_BUTTON = new UIAssetDescriptionVO("CharacterAchievementDetailsToogleButton", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAchievementDetailsToogleButton", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ACHIEVEMENT_ENTRY = new UIAssetDescriptionVO("CharacterAchievementEntry", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAchievementEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ACHIEVEMENT_TAB_CONTENT_WIDGET = new UIAssetDescriptionVO("CharacterAchievementTabContentWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAchievementTabContentWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ACHIEVEMENT_WIDGET = new UIAssetDescriptionVO("CharacterAchievementWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAchievementWidget", ELayerName.Unknown);
    /// <summary>
    /// CharacterAssignPointsViewWidget precedes CharacterAssignPointsWidget because, after the
    /// shared "CharacterAssignPoints", 'V' sorts before 'W'.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHARACTER_ASSIGN_POINTS_VIEW_WIDGET = new UIAssetDescriptionVO("CharacterAssignPointsViewWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAssignPointsViewWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ASSIGN_POINTS_WIDGET = new UIAssetDescriptionVO("CharacterAssignPointsWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterAssignPointsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_DETAILS_WIDGET = new UIAssetDescriptionVO("CharacterDetailsWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterDetailsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_LORE_WIDGET = new UIAssetDescriptionVO("CharacterLoreWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterLoreWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_PREVIEW_WIDGET = new UIAssetDescriptionVO("CharacterPreviewWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterPreviewWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_STARS_WIDGET = new UIAssetDescriptionVO("CharacterStarsWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterStarsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_STATS_WIDGET = new UIAssetDescriptionVO("CharacterStatsWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharacterStatsWidget", ELayerName.Unknown);
    /// <summary>
    /// PlayerProgressionWidget sits under CharacterDetails despite its Player prefix. The folder
    /// comes from the path string, not from the name.
    /// </summary>
    public static readonly UIAssetDescriptionVO PLAYER_PROGRESSION_WIDGET = new UIAssetDescriptionVO("PlayerProgressionWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/PlayerProgressionWidget", ELayerName.Unknown);
    /// <summary>
    /// Each capital in "XP" starts its own word, giving PLAYER_X_P_BAR_WIDGET. PlayerXPStatusWidget
    /// under Headers gets PLAYER_X_P_STATUS_WIDGET by the same rule.
    /// </summary>
    public static readonly UIAssetDescriptionVO PLAYER_X_P_BAR_WIDGET = new UIAssetDescriptionVO("PlayerXPBarWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/PlayerXPBarWidget", ELayerName.Unknown);
    /// <summary>
    /// This is the only asset name in the table that starts with a lowercase letter. No underscore
    /// goes before the first character, and "xp" stays one word until the 'I', so the field is
    /// XP_ICON_EFFECT_PREFAB. It sorts last in its folder under either ordering, since 'x' follows
    /// 'P' both when case is folded and by raw character code.
    /// </summary>
    public static readonly UIAssetDescriptionVO XP_ICON_EFFECT_PREFAB = new UIAssetDescriptionVO("xpIconEffectPrefab", "Prefabs/UserInterface/Widgets/CharacterDetails/xpIconEffectPrefab", ELayerName.Unknown);
    /// <summary>
    /// The seven CharStatusWidgets paths nest one level below CharacterDetails.
    /// "CharacterAttributeEntry" precedes "CharacterAttributesWidget" because 'E' sorts before 's'.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHARACTER_ATTRIBUTE_ENTRY = new UIAssetDescriptionVO("CharacterAttributeEntry", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterAttributeEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_ATTRIBUTES_WIDGET = new UIAssetDescriptionVO("CharacterAttributesWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterAttributesWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_EQUIPMENT_WIDGET = new UIAssetDescriptionVO("CharacterEquipmentWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterEquipmentWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_MAX_LEVEL_WIDGET = new UIAssetDescriptionVO("CharacterMaxLevelWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterMaxLevelWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_SKILL_ICON_WIDGET = new UIAssetDescriptionVO("CharacterSkillIconWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterSkillIconWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_SKILLS_WIDGET = new UIAssetDescriptionVO("CharacterSkillsWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterSkillsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_X_P_WIDGET = new UIAssetDescriptionVO("CharacterXPWidget", "Prefabs/UserInterface/Widgets/CharacterDetails/CharStatusWidgets/CharacterXPWidget", ELayerName.Unknown);
    /// <summary>
    /// CharacterEquipment and CharacterFusion each hold one entry. A folder with a single asset
    /// still appears in full in that asset's path.
    /// </summary>
    public static readonly UIAssetDescriptionVO EQUIPMENT_ABILITY_RANK_UP_RESULTS_DETAILS_WIDGET = new UIAssetDescriptionVO("EquipmentAbilityRankUpResultsDetailsWidget", "Prefabs/UserInterface/Widgets/CharacterEquipment/EquipmentAbilityRankUpResultsDetailsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO UPGRADE_SUCCESS_SLIDER = new UIAssetDescriptionVO("UpgradeSuccessSlider", "Prefabs/UserInterface/Widgets/CharacterFusion/UpgradeSuccessSlider", ELayerName.Unknown);
    /// <summary>
    /// These five CharacterManagement entries share their prefix and sort by the word after it:
    /// ChaosMerge, Main, Promotion, SpiritSkulls, Upgrade.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_CHAOS_MERGE_WIDGET = new UIAssetDescriptionVO("CharacterManagementChaosMergeWidget", "Prefabs/UserInterface/Widgets/CharacterManagement/CharacterManagementChaosMergeWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_MAIN_WIDGET = new UIAssetDescriptionVO("CharacterManagementMainWidget", "Prefabs/UserInterface/Widgets/CharacterManagement/CharacterManagementMainWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_PROMOTION_WIDGET = new UIAssetDescriptionVO("CharacterManagementPromotionWidget", "Prefabs/UserInterface/Widgets/CharacterManagement/CharacterManagementPromotionWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_SPIRIT_SKULLS_WIDGET = new UIAssetDescriptionVO("CharacterManagementSpiritSkullsWidget", "Prefabs/UserInterface/Widgets/CharacterManagement/CharacterManagementSpiritSkullsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_UPGRADE_WIDGET = new UIAssetDescriptionVO("CharacterManagementUpgradeWidget", "Prefabs/UserInterface/Widgets/CharacterManagement/CharacterManagementUpgradeWidget", ELayerName.Unknown);
    /// <summary>
    /// The folder name "CharacterRelated-ToOrganiz" contains a hyphen. It appears only in paths,
    /// never in asset names, so it has no effect on field names, but each of these twelve path
    /// strings must keep it exactly. CharacterManagementVerticalSkills shares the
    /// CharacterManagement prefix with the five entries above, yet it sits in this other folder.
    /// </summary>
    public static readonly UIAssetDescriptionVO CHARACTER_MANAGEMENT_VERTICAL_SKILLS = new UIAssetDescriptionVO("CharacterManagementVerticalSkills", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/CharacterManagementVerticalSkills", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_STATS_WITH_BAR_ENTRY_WIDGET = new UIAssetDescriptionVO("CharacterStatsWithBarEntryWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/CharacterStatsWithBarEntryWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CHARACTER_STATS_WITH_BAR_WIDGET = new UIAssetDescriptionVO("CharacterStatsWithBarWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/CharacterStatsWithBarWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HERO_NAME_RANK_LEVEL_WIDGET = new UIAssetDescriptionVO("HeroNameRankLevelWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/HeroNameRankLevelWidget", ELayerName.Unknown);
    /// <summary>
    /// The progress-bar entries form four pairs with the prefixes Instant, none, Transcendence and
    /// Upgrade. In each pair the second name inserts "WithInfo" before "Widget" and sorts directly
    /// after the first.
    /// </summary>
    public static readonly UIAssetDescriptionVO INSTANT_UPGRADE_PROGRESS_BAR_WITH_EXTRA_WIDGET = new UIAssetDescriptionVO("InstantUpgradeProgressBarWithExtraWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/InstantUpgradeProgressBarWithExtraWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO INSTANT_UPGRADE_PROGRESS_BAR_WITH_EXTRA_WITH_INFO_WIDGET = new UIAssetDescriptionVO("InstantUpgradeProgressBarWithExtraWithInfoWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/InstantUpgradeProgressBarWithExtraWithInfoWidget", ELayerName.Unknown);
    /// <summary>
    /// ProgressBarWithExtraWidget starts with 'P', so it falls between the Instant pair and the
    /// Transcendence pair.
    /// </summary>
    public static readonly UIAssetDescriptionVO PROGRESS_BAR_WITH_EXTRA_WIDGET = new UIAssetDescriptionVO("ProgressBarWithExtraWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/ProgressBarWithExtraWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PROGRESS_BAR_WITH_EXTRA_WITH_INFO_WIDGET = new UIAssetDescriptionVO("ProgressBarWithExtraWithInfoWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/ProgressBarWithExtraWithInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TRANSCENDENCE_PROGRESS_BAR_WITH_EXTRA_WIDGET = new UIAssetDescriptionVO("TranscendenceProgressBarWithExtraWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/TranscendenceProgressBarWithExtraWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO TRANSCENDENCE_PROGRESS_BAR_WITH_EXTRA_WITH_INFO_WIDGET = new UIAssetDescriptionVO("TranscendenceProgressBarWithExtraWithInfoWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/TranscendenceProgressBarWithExtraWithInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO UPGRADE_PROGRESS_BAR_WITH_EXTRA_WIDGET = new UIAssetDescriptionVO("UpgradeProgressBarWithExtraWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/UpgradeProgressBarWithExtraWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO UPGRADE_PROGRESS_BAR_WITH_EXTRA_WITH_INFO_WIDGET = new UIAssetDescriptionVO("UpgradeProgressBarWithExtraWithInfoWidget", "Prefabs/UserInterface/Widgets/CharacterRelated-ToOrganiz/UpgradeProgressBarWithExtraWithInfoWidget", ELayerName.Unknown);
    /// <summary>
    /// CollectionMap holds six entries. CollectionMapCharacterIconWidget, declared earlier, lives
    /// in Icons rather than here, even though it shares the prefix.
    /// </summary>
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_ALLIANCE_INFO_WIDGET = new UIAssetDescriptionVO("CollectionMapAllianceInfoWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapAllianceInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_CATEGORY_INFERNALS_WIDGET = new UIAssetDescriptionVO("CollectionMapCategoryInfernalsWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapCategoryInfernalsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_CATEGORY_WIDGET = new UIAssetDescriptionVO("CollectionMapCategoryWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapCategoryWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_CHAR_LIST_WIDGET = new UIAssetDescriptionVO("CollectionMapCharListWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapCharListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_PIE_CHART_WIDGET = new UIAssetDescriptionVO("CollectionMapPieChartWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapPieChartWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO COLLECTION_MAP_PLAYER_PROFILE_WIDGET = new UIAssetDescriptionVO("CollectionMapPlayerProfileWidget", "Prefabs/UserInterface/Widgets/CollectionMap/CollectionMapPlayerProfileWidget", ELayerName.Unknown);
    /// <summary>
    /// All fourteen CombatFeedbacks entries end in "FeedbackText" and differ only in their leading
    /// words. A new one's field name therefore follows directly: "BlindedFeedbackText" gives
    /// BLINDED_FEEDBACK_TEXT.
    /// </summary>
    public static readonly UIAssetDescriptionVO BLINDED_FEEDBACK_TEXT = new UIAssetDescriptionVO("BlindedFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/BlindedFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO BLOCK_DAMAGE_FEEDBACK_TEXT = new UIAssetDescriptionVO("BlockDamageFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/BlockDamageFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO CRIT_DAMAGE_FEEDBACK_TEXT = new UIAssetDescriptionVO("CritDamageFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/CritDamageFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO DAMAGE_FEEDBACK_TEXT = new UIAssetDescriptionVO("DamageFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/DamageFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO DEFAULT_FEEDBACK_TEXT = new UIAssetDescriptionVO("DefaultFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/DefaultFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO EXTRA_ATTACK_FEEDBACK_TEXT = new UIAssetDescriptionVO("ExtraAttackFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/ExtraAttackFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO FROZEN_FEEDBACK_TEXT = new UIAssetDescriptionVO("FrozenFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/FrozenFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HEALING_FEEDBACK_TEXT = new UIAssetDescriptionVO("HealingFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/HealingFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO IMMUNE_FEEDBACK_TEXT = new UIAssetDescriptionVO("ImmuneFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/ImmuneFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEVEL_UP_FEEDBACK_TEXT = new UIAssetDescriptionVO("LevelUpFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/LevelUpFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PREY_FEEDBACK_TEXT = new UIAssetDescriptionVO("PreyFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/PreyFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO RETALIATION_FEEDBACK_TEXT = new UIAssetDescriptionVO("RetaliationFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/RetaliationFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SILENCED_FEEDBACK_TEXT = new UIAssetDescriptionVO("SilencedFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/SilencedFeedbackText", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO STUNNED_FEEDBACK_TEXT = new UIAssetDescriptionVO("StunnedFeedbackText", "Prefabs/UserInterface/Widgets/CombatFeedbacks/StunnedFeedbackText", ELayerName.Unknown);
    /// <summary>
    /// Currencies holds five widgets, one per leading name: Energy, Extra, Hard, Omens and Soft.
    /// </summary>
    public static readonly UIAssetDescriptionVO ENERGY_WIDGET = new UIAssetDescriptionVO("EnergyWidget", "Prefabs/UserInterface/Widgets/Currencies/EnergyWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO EXTRA_CURRENCY_WIDGET = new UIAssetDescriptionVO("ExtraCurrencyWidget", "Prefabs/UserInterface/Widgets/Currencies/ExtraCurrencyWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HARD_CURRENCY_WIDGET = new UIAssetDescriptionVO("HardCurrencyWidget", "Prefabs/UserInterface/Widgets/Currencies/HardCurrencyWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO OMENS_CURRENCY_WIDGET = new UIAssetDescriptionVO("OmensCurrencyWidget", "Prefabs/UserInterface/Widgets/Currencies/OmensCurrencyWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SOFT_CURRENCY_WIDGET = new UIAssetDescriptionVO("SoftCurrencyWidget", "Prefabs/UserInterface/Widgets/Currencies/SoftCurrencyWidget", ELayerName.Unknown);
    /// <summary>
    /// A digit followed by a capital splits into two words. "Result3D" yields RESULT3_D, so the
    /// field is GACHA_RESULT3_D_WORLD_WIDGET.
    /// </summary>
    public static readonly UIAssetDescriptionVO GACHA_RESULT3_D_WORLD_WIDGET = new UIAssetDescriptionVO("GachaResult3DWorldWidget", "Prefabs/UserInterface/Widgets/Gacha/GachaResult3DWorldWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO GACHA_TICKET_ENTRY = new UIAssetDescriptionVO("GachaTicketEntry", "Prefabs/UserInterface/Widgets/Gacha/GachaTicketEntry", ELayerName.Unknown);
    /// <summary>
    /// Headers holds four entries. "HeaderNoPatternBlueTitle" and "HeaderNoPatternYellowTitle"
    /// precede "HeaderYellowTitle" because, after "Header", 'N' sorts before 'Y'.
    /// </summary>
    public static readonly UIAssetDescriptionVO HEADER_NO_PATTERN_BLUE_TITLE = new UIAssetDescriptionVO("HeaderNoPatternBlueTitle", "Prefabs/UserInterface/Widgets/Headers/HeaderNoPatternBlueTitle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HEADER_NO_PATTERN_YELLOW_TITLE = new UIAssetDescriptionVO("HeaderNoPatternYellowTitle", "Prefabs/UserInterface/Widgets/Headers/HeaderNoPatternYellowTitle", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO HEADER_YELLOW_TITLE = new UIAssetDescriptionVO("HeaderYellowTitle", "Prefabs/UserInterface/Widgets/Headers/HeaderYellowTitle", ELayerName.Unknown);
    /// <summary>
    /// This status widget sits under Headers, while PlayerXPBarWidget sits under CharacterDetails.
    /// The shared PLAYER_X_P prefix does not imply a shared folder.
    /// </summary>
    public static readonly UIAssetDescriptionVO PLAYER_X_P_STATUS_WIDGET = new UIAssetDescriptionVO("PlayerXPStatusWidget", "Prefabs/UserInterface/Widgets/Headers/PlayerXPStatusWidget", ELayerName.Unknown);
    /// <summary>
    /// Leaderboard holds eight entries. There is an Alliance set and an Infamy set, each with an
    /// entry, a player entry and a tabbed widget. These are followed by LeaderboardTabbedWidget and
    /// ShortAllianceInfoEntry.
    /// </summary>
    public static readonly UIAssetDescriptionVO LEADERBOARD_ALLIANCE_ENTRY = new UIAssetDescriptionVO("LeaderboardAllianceEntry", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardAllianceEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_ALLIANCE_PLAYER_ENTRY = new UIAssetDescriptionVO("LeaderboardAlliancePlayerEntry", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardAlliancePlayerEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_ALLIANCE_TABBED_WIDGET = new UIAssetDescriptionVO("LeaderboardAllianceTabbedWidget", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardAllianceTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_INFAMY_ENTRY = new UIAssetDescriptionVO("LeaderboardInfamyEntry", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardInfamyEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_INFAMY_PLAYER_ENTRY = new UIAssetDescriptionVO("LeaderboardInfamyPlayerEntry", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardInfamyPlayerEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_INFAMY_TABBED_WIDGET = new UIAssetDescriptionVO("LeaderboardInfamyTabbedWidget", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardInfamyTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO LEADERBOARD_TABBED_WIDGET = new UIAssetDescriptionVO("LeaderboardTabbedWidget", "Prefabs/UserInterface/Widgets/Leaderboard/LeaderboardTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SHORT_ALLIANCE_INFO_ENTRY = new UIAssetDescriptionVO("ShortAllianceInfoEntry", "Prefabs/UserInterface/Widgets/Leaderboard/ShortAllianceInfoEntry", ELayerName.Unknown);
    /// <summary>
    /// PatchNote holds only this description widget. Its folder name has no trailing s, unlike the
    /// PatchNotesButton asset under Buttons.
    /// </summary>
    public static readonly UIAssetDescriptionVO PATCH_NOTE_DESCRIPTION_WIDGET = new UIAssetDescriptionVO("PatchNoteDescriptionWidget", "Prefabs/UserInterface/Widgets/PatchNote/PatchNoteDescriptionWidget", ELayerName.Unknown);
    /// <summary>
    /// PortraitList holds three entries. SellInventoryWidget sorts after the two "Main" list
    /// widgets because 'S' follows 'M'.
    /// </summary>
    public static readonly UIAssetDescriptionVO MAIN_CHARACTER_LIST_WIDGET = new UIAssetDescriptionVO("MainCharacterListWidget", "Prefabs/UserInterface/Widgets/PortraitList/MainCharacterListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO MAIN_EQUIPMENT_LIST_WIDGET = new UIAssetDescriptionVO("MainEquipmentListWidget", "Prefabs/UserInterface/Widgets/PortraitList/MainEquipmentListWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SELL_INVENTORY_WIDGET = new UIAssetDescriptionVO("SellInventoryWidget", "Prefabs/UserInterface/Widgets/PortraitList/SellInventoryWidget", ELayerName.Unknown);
    /// <summary>
    /// PrimeDay holds a single entry, with the folder kept in full in its path.
    /// </summary>
    public static readonly UIAssetDescriptionVO PRIME_DAY_REWARD_CONTAINER_WIDGET = new UIAssetDescriptionVO("PrimeDayRewardContainerWidget", "Prefabs/UserInterface/Widgets/PrimeDay/PrimeDayRewardContainerWidget", ELayerName.Unknown);
    /// <summary>
    /// Widgets/PvpRanking holds twelve entries. All but the last, UpDownRankingWidget, carry the
    /// "PvpRanking" prefix.
    /// </summary>
    public static readonly UIAssetDescriptionVO PVP_RANKING_ALLIANCE_TABBED_WIDGET = new UIAssetDescriptionVO("PvpRankingAllianceTabbedWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingAllianceTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_MASTER_REWARD = new UIAssetDescriptionVO("PvpRankingMasterReward", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingMasterReward", ELayerName.Unknown);
    /// <summary>
    /// PvpRankingMyRankingTabbedWidget precedes PvpRankingMyRankTabbedWidget. After
    /// "PvpRankingMyRank", the 'i' of "ing" and the 'T' of "Tabbed" compare as 'i' before 't' once
    /// case is folded. By raw character codes the order would reverse.
    /// </summary>
    public static readonly UIAssetDescriptionVO PVP_RANKING_MY_RANKING_TABBED_WIDGET = new UIAssetDescriptionVO("PvpRankingMyRankingTabbedWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingMyRankingTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_MY_RANK_TABBED_WIDGET = new UIAssetDescriptionVO("PvpRankingMyRankTabbedWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingMyRankTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_OTHER_REWARD = new UIAssetDescriptionVO("PvpRankingOtherReward", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingOtherReward", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_PLAYER_INFO_WIDGET = new UIAssetDescriptionVO("PvpRankingPlayerInfoWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingPlayerInfoWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_RANK_ENTRY = new UIAssetDescriptionVO("PvpRankingRankEntry", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingRankEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_REWARD_ENTRY = new UIAssetDescriptionVO("PvpRankingRewardEntry", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingRewardEntry", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_REWARDS_TABBED_WIDGET = new UIAssetDescriptionVO("PvpRankingRewardsTabbedWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingRewardsTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_TAB_CONTROLLER_WIDGET = new UIAssetDescriptionVO("PvpRankingTabControllerWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingTabControllerWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO PVP_RANKING_TOP_PLAYERS_TABBED_WIDGET = new UIAssetDescriptionVO("PvpRankingTopPlayersTabbedWidget", "Prefabs/UserInterface/Widgets/PvpRanking/PvpRankingTopPlayersTabbedWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO UP_DOWN_RANKING_WIDGET = new UIAssetDescriptionVO("UpDownRankingWidget", "Prefabs/UserInterface/Widgets/PvpRanking/UpDownRankingWidget", ELayerName.Unknown);
    /// <summary>
    /// Rewards holds only this container widget. Its field name repeats the asset name's letters
    /// exactly as they stand.
    /// </summary>
    public static readonly UIAssetDescriptionVO MUTIPLE_REWARD_ITEM_CONTAINER_WIDGET = new UIAssetDescriptionVO("MutipleRewardItemContainerWidget", "Prefabs/UserInterface/Widgets/Rewards/MutipleRewardItemContainerWidget", ELayerName.Unknown);
    /// <summary>
    /// Settings holds eight entries. EmailLoginWidget and WebEmailLoginWidget sit apart because one
    /// starts with 'E' and the other with 'W'.
    /// </summary>
    public static readonly UIAssetDescriptionVO ACCOUNT_SETTINGS_WIDGET = new UIAssetDescriptionVO("AccountSettingsWidget", "Prefabs/UserInterface/Widgets/Settings/AccountSettingsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO EMAIL_LOGIN_WIDGET = new UIAssetDescriptionVO("EmailLoginWidget", "Prefabs/UserInterface/Widgets/Settings/EmailLoginWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO FACEBOOK_LOGIN_WIDGET = new UIAssetDescriptionVO("FacebookLoginWidget", "Prefabs/UserInterface/Widgets/Settings/FacebookLoginWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO GAME_SETTINGS_WIDGET = new UIAssetDescriptionVO("GameSettingsWidget", "Prefabs/UserInterface/Widgets/Settings/GameSettingsWidget", ELayerName.Unknown);
    /// <summary>
    /// SocialConnectWidget here and SocialConnectButton under Buttons share a prefix but differ in
    /// folder and last word. They are two descriptors, not one.
    /// </summary>
    public static readonly UIAssetDescriptionVO SOCIAL_CONNECT_WIDGET = new UIAssetDescriptionVO("SocialConnectWidget", "Prefabs/UserInterface/Widgets/Settings/SocialConnectWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SUPPORT_SETTINGS_WIDGET = new UIAssetDescriptionVO("SupportSettingsWidget", "Prefabs/UserInterface/Widgets/Settings/SupportSettingsWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO VALIDATION_INPUT_FIELD_WIDGET = new UIAssetDescriptionVO("ValidationInputFieldWidget", "Prefabs/UserInterface/Widgets/Settings/ValidationInputFieldWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO WEB_EMAIL_LOGIN_WIDGET = new UIAssetDescriptionVO("WebEmailLoginWidget", "Prefabs/UserInterface/Widgets/Settings/WebEmailLoginWidget", ELayerName.Unknown);
    /// <summary>
    /// The field name PLACEHOLDER shows nothing of the Shop folder its path ends in. Check the path
    /// before using this descriptor outside the shop widgets.
    /// </summary>
    public static readonly UIAssetDescriptionVO PLACEHOLDER = new UIAssetDescriptionVO("Placeholder", "Prefabs/UserInterface/Widgets/Shop/Placeholder", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SHOP_CATEGORY_WIDGET = new UIAssetDescriptionVO("ShopCategoryWidget", "Prefabs/UserInterface/Widgets/Shop/ShopCategoryWidget", ELayerName.Unknown);
    public static readonly UIAssetDescriptionVO SHOP_ITEM_WIDGET = new UIAssetDescriptionVO("ShopItemWidget", "Prefabs/UserInterface/Widgets/Shop/ShopItemWidget", ELayerName.Unknown);
    /// <summary>
    /// This is the final descriptor. A new entry goes where its folder and case-insensitive name
    /// place it, with its field name built by the rule on the class and its name repeated as the
    /// last path segment. Two assets with the same name would map to the same field name, which C#
    /// rejects as a duplicate member.
    /// </summary>
    public static readonly UIAssetDescriptionVO WEB_SHOP_BUTTON = new UIAssetDescriptionVO("WebShopButton", "Prefabs/UserInterface/Widgets/Shop/WebShopButton", ELayerName.Unknown);


    /// <summary>
    /// The empty public constructor adds nothing. An instance made with new holds no data and gives
    /// no access to the descriptors, because C# lets static members be reached only through the
    /// type name, as AssetsNames.HOME_BUTTON.
    /// </summary>
    public AssetsNames()
    {
    }
  }
}
