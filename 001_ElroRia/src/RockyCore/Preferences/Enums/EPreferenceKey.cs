namespace ElroRia.RockyCore.Preferences.Enums
{
    /// <summary>
    /// IMPORTANT: This enum is identical to the server's EPreference enum!
    ///            To keep compatiblity to the server, we need to keep our musics keys within the range
    ///            represented by the currently existing keys. If you inadvertently exceed the available
    ///            keys of this enum, crashes might occur when applying the same enum entry to
    ///            different platforms or the server, because the translation from enum to e.g. the playerprefs
    ///            key might fail to do its job!
    /// </summary>
    public enum EPreferenceKey
    {
        /// <summary>
        /// NONE is -999, below every stored key (0 upward), so it can mark "no key" without
        /// clashing with one.
        /// </summary>
        NONE = -999,
        /// <summary>
        /// Name of the account used for player identification. 
        /// Used only if the email login isn't used (e.g. WF, AO)
        /// </summary>
        AccountPlayerName = 0,

        /// <summary>
        /// Password used for account based login. Used only if
        /// the email login isn't used (e.g. WF, AO)
        /// </summary>
        AccountPassword = 1,

        /// <summary>
        /// For login based on email address (e.g. AMP)
        /// </summary>
        AccountEmail = 2,

        AccountHash = 3,

        AccountLanguage = 4,

        /// <summary>
        /// Every key has an explicit number shared with the server's enum. Renumbering or reusing
        /// one would make it read another key's stored value.
        /// </summary>
        LastChosenServer = 5,

        AutoSkillEnabled = 6,

        DoubleTimeEnabled = 7,

        IsIntroTutorialDone = 8,

        IsCombatTutorialDone = 9,

        IsSagaMapTutorialDone = 10,

        IsFusionHelpDisplayed = 11,

        IsEvolutionHelpDisplayed = 12,

        IsCombinationHelpDisplayed = 13,

        OptimizeBattery = 14, //This key is server and twf/wf/uhs/sps client exclusive, do not use this key in any other client!
        MusicVolume = 15,
        SoundEffectsVolume = 16,
        QualitySettings = 17,

        Locale = 18,

        IsNewQuestAvailable = 19,

        IsDefaultAccount = 20,

        IsAdvisorStartCombatPvE_1_1_Displayed = 21,
        IsAdvisorSecondWaveCombatPvE_1_1_Displayed = 22,
        IsAdvisorCombatVictoryPvE_1_1_Displayed = 23,
        IsOnboardingCombatVictoryPvE_1_2_Displayed = 24,

        IsAdvisorSagaMapDisplayed = 25,
        IsAdvisorCharacterManagementDisplayed = 26,
        IsAdvisorGachaDisplayed = 27,
        IsAdvisorEquipmentDisplayed = 28,
        IsAdvisorShopDisplayed = 29,
        IsAdvisorPvPDisplayed = 30,
        IsAdvisorStartCombatPvPDisplayed = 31,
        IsAdvisorStartCombatPvE_1_2_Displayed = 32,
        IsEnterPromptState = 33,
        IsTutorialSkipped = 34,

        SessionCount = 35,
        LastVersion = 36,
        IsGachaTutorialDone = 37,

        AssetVersion = 38,
        SocialConnectID = 39,

        RatingPrompt = 40,
        RatingPlayTimeCount = 41,

        IsAdvisorJoinAlliance_Displayed = 42,
        IsAdvisorAllianceMemberList_Displayed = 43,
        IsAdvisorGachaAlmanac_Displayed = 44,
        IsAdvisorAllianceRanking_Displayed = 45,
        IsAdvisorAllianceChat_Displayed = 46,
        IsBattleOfTitansDone = 47,
        IsAdviserCamp_Displayed = 48,
        IsNewGachaTicketAvailable = 49,
        /// <summary>
        /// The sequence runs from 0 to 54 without gaps, so the next new key would be 55.
        /// </summary>
        LastPlayedDificulty = 50,

        AccountHasCustomEMail = 51,

        IsLinkedWithFacebook = 52,

        LastPatchNotesSeen = 53,

        LastPlayedPvPSeasonId = 54,

        /// <summary>
        /// IsLiveAccount stands apart at 666, so the sequential keys can grow up to 665 before
        /// meeting it.
        /// </summary>
        IsLiveAccount = 666

    }
}
