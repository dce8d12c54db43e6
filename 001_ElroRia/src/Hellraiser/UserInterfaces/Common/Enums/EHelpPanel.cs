namespace ElroRia.Hellraiser.UserInterfaces.Common.Enums
{
    /// <summary>
    /// Codes for help panels with tutorial-ish information. Values are the numeric ID of the help.balancing file assortment.
    /// 
    /// Note how there is a sub-categorization every 100, e.g. Battle (100) comes after Introduction (000) and before start of Heroes (200).
    /// They need to be this way to simplify whatever kind of collection would be used in ContentsHelpWidget.
    /// They could be simplified to the double digits (if Battle is 101, Heroes 201, etc.) but as long as they have the capacity for at least 99 entries each, no one will care.
    /// </summary>
    public enum EHelpPanel 
    {
        /// <summary>
        /// An entry without a value takes the previous value plus one, so
        /// Introduction_AccountLinking is 1.
        /// </summary>
        Introduction_Introduction  = 0,     // Generic Introduction
        Introduction_AccountLinking,        // Info about connecting with Facebook to save progress
        
        /// <summary>
        /// Each category restarts at its hundred. Battle_Introduction is 101, so
        /// Battle_SquadFormation is 106.
        /// </summary>
        Battle_Introduction     = 101,      // How do you battle in the first place, and general overview over battle screen
        Battle_SkillSystem,                 // about enemy aggression meter, trigger skills, passive and active skills etc.
        Battle_DamageTypes,                 // about shield, health, physical and magical damage and how they interact with each other
        Battle_AttackTypes,                 // about short, long and hybrid range
        Battle_Healthbar,                   // explains the difference healthbars
        Battle_SquadFormation,              // explains the difference squad formations
        
        /// <summary>
        /// The hero entries run from 201 to 209 (Heroes_ChaosMerge).
        /// </summary>
        Heroes_Heroes           = 201,      // General about Heroes here
        Heroes_HeroClasses,                 // Summary of Hero Classes
        Heroes_Summoning,                   // How to Summon, Gatcha etc.
        Heroes_HeroAlbum,                   // Otherwise known as the Collection Book, which would be a better name
        Heroes_HeroLevelUp,                 // Potion thingy
        Heroes_Upgrade,                     // Ash thingy
        Heroes_HeroOverpower,               // Conjuring chambers, monuments, etc.
        Heroes_Promotion,                   // goblet of blood
        Heroes_ChaosMerge,
        
        /// <summary>
        /// This category starts at 300 itself rather than 301, so its entries are 300 to 304.
        /// </summary>
        Relics_Relics           = 300,      // General info about them
        Relics_RelicClasses,                // Summary of Classes here?
        Relics_LevelUp,                     // leveling with gob coins
        Relics_Upgrade,                     // upgrading with the gavel
        Relics_CrystalBalls,                // summing?
  
        /// <summary>
        /// Clans also start on the round hundred: Clans_Contest is 401 and Clans_ClanRanking is
        /// 403.
        /// </summary>
        Clans_Clans             = 400,      // General about Clans here

        Clans_Contest, 				        // How do contests work?
        Clans_PlayerRanking,                // How does personal ranking work?
        Clans_ClanRanking,                  // How does clan ranking work?
        
        /// <summary>
        /// The game modes are 500 to 503. A category that grows past 99 entries would run into the
        /// next hundred's numbers.
        /// </summary>
        GameModes_Quests        = 500,      // General audience about quests, goals, premium quests
        GameModes_FightingPit,              // Explains the unique mechanics and goals of fighting pit
        GameModes_FightingPitRanking,       // Explains the ranking system of fighting pit
        GameModes_Adventure,                // Explains the unique mechanics and goals of adventure mode
    }
}
