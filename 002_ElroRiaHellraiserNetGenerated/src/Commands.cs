#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ElroRia.Hellraiser.Net.Generated
{

    /// <summary>
    /// The enum has no explicit base type, so it is int. A cast such as (Commands)8 compiles and
    /// yields a value with no named member: its ToString() returns "8" and Enum.IsDefined is false
    /// for it, so a switch over Commands needs a default branch for such values.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Commands")]
    public enum Commands
    {
        /// <summary>
        /// SelectZone = 1 is the lowest member: the zone selection the client sends first, whose
        /// reply carries the same id. default(Commands) is 0, which matches no member here, so an
        /// unset Commands field holds no named command.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SelectZone", Value = 1)]
        SelectZone = 1,
        /// <summary>
        /// As a worked case, a Commands value carried in protobuf field 1 is written as tag byte
        /// 0x08 (field 1 shifted left by 3, wire type 0) followed by the value, so Ping becomes the
        /// two bytes 0x08 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Ping", Value = 2)]
        Ping = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"RequestLoginData", Value = 3)]
        RequestLoginData = 3,
        /// <summary>
        /// Login shares no number with the other login-named members, AppleLogin at 54,
        /// AndroidLogin at 55 and FacebookLogin at 104, and the override pair sits at 56 and 106,
        /// so code that treats these alike must list each value rather than test a range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Login", Value = 4)]
        Login = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"WebRegister", Value = 5)]
        WebRegister = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"EndCombat", Value = 6)]
        EndCombat = 6,
        [global::ProtoBuf.ProtoEnum(Name = @"WebVerifyLogin", Value = 7)]
        WebVerifyLogin = 7,
        /// <summary>
        /// Value 8 is skipped between WebVerifyLogin and this member. Numbers only have to be
        /// unique, not contiguous, and 8 is left for a later member.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"StartAdventureModeCombat", Value = 9)]
        StartAdventureModeCombat = 9,
        [global::ProtoBuf.ProtoEnum(Name = @"GetHeroesInventory", Value = 10)]
        GetHeroesInventory = 10,
        [global::ProtoBuf.ProtoEnum(Name = @"VersionCheck", Value = 11)]
        VersionCheck = 11,
        /// <summary>
        /// Value 12 is skipped as well, so this run restarts at 13 and stays unbroken through
        /// ServerShuttingDown at 76.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ShopItems", Value = 13)]
        ShopItems = 13,
        [global::ProtoBuf.ProtoEnum(Name = @"ShopBuyItem", Value = 14)]
        ShopBuyItem = 14,
        [global::ProtoBuf.ProtoEnum(Name = @"GetCurrencies", Value = 15)]
        GetCurrencies = 15,
        [global::ProtoBuf.ProtoEnum(Name = @"HeroFusion", Value = 16)]
        HeroFusion = 16,
        [global::ProtoBuf.ProtoEnum(Name = @"HeroCombination", Value = 17)]
        HeroCombination = 17,
        [global::ProtoBuf.ProtoEnum(Name = @"HeroEvolution", Value = 18)]
        HeroEvolution = 18,
        [global::ProtoBuf.ProtoEnum(Name = @"SetHeroFormation", Value = 19)]
        SetHeroFormation = 19,
        [global::ProtoBuf.ProtoEnum(Name = @"AdventureModeEnergy", Value = 20)]
        AdventureModeEnergy = 20,
        [global::ProtoBuf.ProtoEnum(Name = @"Cheat", Value = 21)]
        Cheat = 21,
        [global::ProtoBuf.ProtoEnum(Name = @"LeaderBoardPage", Value = 22)]
        LeaderBoardPage = 22,
        [global::ProtoBuf.ProtoEnum(Name = @"PlayerLevel", Value = 23)]
        PlayerLevel = 23,
        [global::ProtoBuf.ProtoEnum(Name = @"Register", Value = 24)]
        Register = 24,
        [global::ProtoBuf.ProtoEnum(Name = @"GetPlayersFormation", Value = 25)]
        GetPlayersFormation = 25,
        [global::ProtoBuf.ProtoEnum(Name = @"ChangePassword", Value = 26)]
        ChangePassword = 26,
        /// <summary>
        /// PvP-named members appear at 27 to 30, 50, 98, 101, 102, 108, 113 and 114, and their
        /// names mix "Pvp" and "PvP", so any grouping by name has to ignore case.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"StartPvpCombat", Value = 27)]
        StartPvpCombat = 27,
        [global::ProtoBuf.ProtoEnum(Name = @"EndPvpCombat", Value = 28)]
        EndPvpCombat = 28,
        [global::ProtoBuf.ProtoEnum(Name = @"GetPvpOpponents", Value = 29)]
        GetPvpOpponents = 29,
        [global::ProtoBuf.ProtoEnum(Name = @"RefreshPvpOpponents", Value = 30)]
        RefreshPvpOpponents = 30,
        [global::ProtoBuf.ProtoEnum(Name = @"GetEquipmentInventory", Value = 31)]
        GetEquipmentInventory = 31,
        [global::ProtoBuf.ProtoEnum(Name = @"HeroEquipItems", Value = 32)]
        HeroEquipItems = 32,
        [global::ProtoBuf.ProtoEnum(Name = @"HeroUnequipItem", Value = 33)]
        HeroUnequipItem = 33,
        [global::ProtoBuf.ProtoEnum(Name = @"RedeemGachaTickets", Value = 34)]
        RedeemGachaTickets = 34,
        [global::ProtoBuf.ProtoEnum(Name = @"LevelUpEquipmentItem", Value = 35)]
        LevelUpEquipmentItem = 35,
        [global::ProtoBuf.ProtoEnum(Name = @"SellEquipmentItem", Value = 36)]
        SellEquipmentItem = 36,
        [global::ProtoBuf.ProtoEnum(Name = @"GetProperties", Value = 37)]
        GetProperties = 37,
        [global::ProtoBuf.ProtoEnum(Name = @"SetProperties", Value = 38)]
        SetProperties = 38,
        /// <summary>
        /// GameCore-prefixed members fill 39 to 43, but GameCoreGetCashHash sits apart at 94, so a
        /// test such as value &gt;= 39 &amp;&amp; value &lt;= 43 would miss it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GameCoreFinishTransaction", Value = 39)]
        GameCoreFinishTransaction = 39,
        [global::ProtoBuf.ProtoEnum(Name = @"GameCoreOpenTransactionList", Value = 40)]
        GameCoreOpenTransactionList = 40,
        [global::ProtoBuf.ProtoEnum(Name = @"GameCoreVerifyPaymentReceipt", Value = 41)]
        GameCoreVerifyPaymentReceipt = 41,
        [global::ProtoBuf.ProtoEnum(Name = @"GameCorePaymentPackageList", Value = 42)]
        GameCorePaymentPackageList = 42,
        [global::ProtoBuf.ProtoEnum(Name = @"GameCoreSpecialOffer", Value = 43)]
        GameCoreSpecialOffer = 43,
        [global::ProtoBuf.ProtoEnum(Name = @"Payment", Value = 44)]
        Payment = 44,
        [global::ProtoBuf.ProtoEnum(Name = @"InitialData", Value = 45)]
        InitialData = 45,
        [global::ProtoBuf.ProtoEnum(Name = @"GetActiveQuests", Value = 46)]
        GetActiveQuests = 46,
        [global::ProtoBuf.ProtoEnum(Name = @"QuestStateChanged", Value = 47)]
        QuestStateChanged = 47,
        [global::ProtoBuf.ProtoEnum(Name = @"FinishQuest", Value = 48)]
        FinishQuest = 48,
        [global::ProtoBuf.ProtoEnum(Name = @"UpdateAccountData", Value = 49)]
        UpdateAccountData = 49,
        [global::ProtoBuf.ProtoEnum(Name = @"PvPLeaderboardPage", Value = 50)]
        PvPLeaderboardPage = 50,
        /// <summary>
        /// Every member carries an explicit value, so reordering or inserting declarations never
        /// shifts another member's number; only editing a Value does.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"PrimeDay", Value = 51)]
        PrimeDay = 51,
        [global::ProtoBuf.ProtoEnum(Name = @"PrimeDayRewards", Value = 52)]
        PrimeDayRewards = 52,
        [global::ProtoBuf.ProtoEnum(Name = @"PrimeDayExhausted", Value = 53)]
        PrimeDayExhausted = 53,
        [global::ProtoBuf.ProtoEnum(Name = @"AppleLogin", Value = 54)]
        AppleLogin = 54,
        [global::ProtoBuf.ProtoEnum(Name = @"AndroidLogin", Value = 55)]
        AndroidLogin = 55,
        [global::ProtoBuf.ProtoEnum(Name = @"OverrideOldAccount", Value = 56)]
        OverrideOldAccount = 56,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectionMap", Value = 57)]
        CollectionMap = 57,
        [global::ProtoBuf.ProtoEnum(Name = @"UpdateEntriesSeen", Value = 58)]
        UpdateEntriesSeen = 58,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectionMapUpdate", Value = 59)]
        CollectionMapUpdate = 59,
        [global::ProtoBuf.ProtoEnum(Name = @"PlayerProfile", Value = 60)]
        PlayerProfile = 60,
        [global::ProtoBuf.ProtoEnum(Name = @"Feedback", Value = 61)]
        Feedback = 61,
        [global::ProtoBuf.ProtoEnum(Name = @"GetRecommandedAlliances", Value = 62)]
        GetRecommandedAlliances = 62,
        /// <summary>
        /// Alliance-named members are spread over 62 to 75, 78, 82 to 89, 91 and 102 rather than
        /// one block. A single range from 62 to 102 would also take in ServerShuttingDown at 76 and
        /// SellHero at 90.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GetAllianceInfo", Value = 63)]
        GetAllianceInfo = 63,
        [global::ProtoBuf.ProtoEnum(Name = @"JoinAlliance", Value = 64)]
        JoinAlliance = 64,
        [global::ProtoBuf.ProtoEnum(Name = @"LeaveAlliance", Value = 65)]
        LeaveAlliance = 65,
        [global::ProtoBuf.ProtoEnum(Name = @"CreateAlliance", Value = 66)]
        CreateAlliance = 66,
        [global::ProtoBuf.ProtoEnum(Name = @"GetPendingAllianceApplications", Value = 67)]
        GetPendingAllianceApplications = 67,
        [global::ProtoBuf.ProtoEnum(Name = @"ResolveAllianceApplication", Value = 68)]
        ResolveAllianceApplication = 68,
        [global::ProtoBuf.ProtoEnum(Name = @"ChangeAllianceMemberRole", Value = 69)]
        ChangeAllianceMemberRole = 69,
        [global::ProtoBuf.ProtoEnum(Name = @"KickAllianceMember", Value = 70)]
        KickAllianceMember = 70,
        [global::ProtoBuf.ProtoEnum(Name = @"UpdateAllianceSettings", Value = 71)]
        UpdateAllianceSettings = 71,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceApplicationResolution", Value = 72)]
        AllianceApplicationResolution = 72,
        [global::ProtoBuf.ProtoEnum(Name = @"SearchForAlliance", Value = 73)]
        SearchForAlliance = 73,
        [global::ProtoBuf.ProtoEnum(Name = @"GetMyAllianceInfo", Value = 74)]
        GetMyAllianceInfo = 74,
        [global::ProtoBuf.ProtoEnum(Name = @"GetAllianceMembers", Value = 75)]
        GetAllianceMembers = 75,
        [global::ProtoBuf.ProtoEnum(Name = @"ServerShuttingDown", Value = 76)]
        ServerShuttingDown = 76,
        /// <summary>
        /// Value 77 is skipped, the third and last gap; from here the numbers run unbroken to 119.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceChatMessage", Value = 78)]
        AllianceChatMessage = 78,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectorsIdInfo", Value = 79)]
        CollectorsIdInfo = 79,
        [global::ProtoBuf.ProtoEnum(Name = @"PlayerLevelUp", Value = 80)]
        PlayerLevelUp = 80,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectionMapVisitor", Value = 81)]
        CollectionMapVisitor = 81,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceRankingPage", Value = 82)]
        AllianceRankingPage = 82,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceMemberOnline", Value = 83)]
        AllianceMemberOnline = 83,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceMemberJoined", Value = 84)]
        AllianceMemberJoined = 84,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceMemberLeft", Value = 85)]
        AllianceMemberLeft = 85,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceSeasonRewardsAvailable", Value = 86)]
        AllianceSeasonRewardsAvailable = 86,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceSeasonClaimRewards", Value = 87)]
        AllianceSeasonClaimRewards = 87,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceRankingPrevSeasonPage", Value = 88)]
        AllianceRankingPrevSeasonPage = 88,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceSeasonEvent", Value = 89)]
        AllianceSeasonEvent = 89,
        [global::ProtoBuf.ProtoEnum(Name = @"SellHero", Value = 90)]
        SellHero = 90,
        [global::ProtoBuf.ProtoEnum(Name = @"AllianceMemberKicked", Value = 91)]
        AllianceMemberKicked = 91,
        /// <summary>
        /// Values must stay distinct. C# accepts two members with the same number, but a decoded
        /// number then cannot tell them apart, and ToString may return either name.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"HeroSwapItem", Value = 92)]
        HeroSwapItem = 92,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectStarReward", Value = 93)]
        CollectStarReward = 93,
        [global::ProtoBuf.ProtoEnum(Name = @"GameCoreGetCashHash", Value = 94)]
        GameCoreGetCashHash = 94,
        [global::ProtoBuf.ProtoEnum(Name = @"SetAccountCredentials", Value = 95)]
        SetAccountCredentials = 95,
        [global::ProtoBuf.ProtoEnum(Name = @"ValidateLogin", Value = 96)]
        ValidateLogin = 96,
        [global::ProtoBuf.ProtoEnum(Name = @"Logout", Value = 97)]
        Logout = 97,
        [global::ProtoBuf.ProtoEnum(Name = @"GetCurrentPvPStatus", Value = 98)]
        GetCurrentPvPStatus = 98,
        [global::ProtoBuf.ProtoEnum(Name = @"GetCurrentDivisions", Value = 99)]
        GetCurrentDivisions = 99,
        /// <summary>
        /// 100 is the first three-digit value, but at 0x64 it is still below 128, so it still
        /// encodes as a single varint byte.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"GetMyRanking", Value = 100)]
        GetMyRanking = 100,
        [global::ProtoBuf.ProtoEnum(Name = @"GetPvPTop", Value = 101)]
        GetPvPTop = 101,
        [global::ProtoBuf.ProtoEnum(Name = @"GetAlliancePvPRanking", Value = 102)]
        GetAlliancePvPRanking = 102,
        [global::ProtoBuf.ProtoEnum(Name = @"SeasonRewardNotification", Value = 103)]
        SeasonRewardNotification = 103,
        [global::ProtoBuf.ProtoEnum(Name = @"FacebookLogin", Value = 104)]
        FacebookLogin = 104,
        [global::ProtoBuf.ProtoEnum(Name = @"FacebookRegister", Value = 105)]
        FacebookRegister = 105,
        [global::ProtoBuf.ProtoEnum(Name = @"OverrideOldAccountFacebook", Value = 106)]
        OverrideOldAccountFacebook = 106,
        [global::ProtoBuf.ProtoEnum(Name = @"GetFacebookRequestId", Value = 107)]
        GetFacebookRequestId = 107,
        [global::ProtoBuf.ProtoEnum(Name = @"NewPvPDivisionNotification", Value = 108)]
        NewPvPDivisionNotification = 108,
        [global::ProtoBuf.ProtoEnum(Name = @"RankUpEquipmentItem", Value = 109)]
        RankUpEquipmentItem = 109,
        [global::ProtoBuf.ProtoEnum(Name = @"IdentifyEquipmentItem", Value = 110)]
        IdentifyEquipmentItem = 110,
        /// <summary>
        /// Enum.GetValues returns members ordered by value, which here matches declaration order
        /// because each value is larger than the one before it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"AssignUpgradePoints", Value = 111)]
        AssignUpgradePoints = 111,
        [global::ProtoBuf.ProtoEnum(Name = @"CollectDoneHero", Value = 112)]
        CollectDoneHero = 112,
        [global::ProtoBuf.ProtoEnum(Name = @"PvpSeasonRewardAvaliableNotification", Value = 113)]
        PvpSeasonRewardAvaliableNotification = 113,
        [global::ProtoBuf.ProtoEnum(Name = @"PvpSeasonEvent", Value = 114)]
        PvpSeasonEvent = 114,
        [global::ProtoBuf.ProtoEnum(Name = @"ResetPassword", Value = 115)]
        ResetPassword = 115,
        /// <summary>
        /// Server messages that only keep the session alive. The client ignores them on arrival.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SystemMessage", Value = 116)]
        SystemMessage = 116,
        /// <summary>
        /// Together with SystemMessage, this member and the two after it form the unbroken block
        /// 116 to 119 at the top of the range.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SystemMessageBuyItem", Value = 117)]
        SystemMessageBuyItem = 117,
        [global::ProtoBuf.ProtoEnum(Name = @"SystemMessageUseItem", Value = 118)]
        SystemMessageUseItem = 118,
        /// <summary>
        /// Highest value is 119. Every current member fits in one varint byte (0 to 127). A member
        /// numbered 128 or more would take two bytes. A member added after this one needs a comma
        /// here.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"SystemMessageUseConsumable", Value = 119)]
        SystemMessageUseConsumable = 119
    }

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
