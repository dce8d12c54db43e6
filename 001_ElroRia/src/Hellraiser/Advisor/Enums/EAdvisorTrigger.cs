/*
 * Names the events that can trigger advisor hints, from tutorial combat steps to menu screens such
 * as gacha, shop and alliance.
 */
namespace ElroRia.Hellraiser.Advisor.Enums
{
    public enum EAdvisorTrigger
    {
        NONE = -999,
        /// <summary>
        /// Implicit values continue from NONE, so this entry is -998 and the next two are -997 and
        /// -996.
        /// </summary>
        PveCombatStart_1_1_1,
        PveCombatStart_1_1_2,
        PveCombatVictory_1_1,
        /// <summary>
        /// This restarts the numbering at 4, so CharacterManagement is 5 and each later entry
        /// counts up by one.
        /// </summary>
        SagaMap = 4,
        CharacterManagement,
        Gacha,
        Shop,
        Equipment,
        PvP,
        PvPCombatStart,
        PveCombatStart_1_2_1,
        JoinAlliance,
        AllianceMemberList,
        GachaAlmanac,
        AllianceRanking,
        AllianceChat,
        FirstFight_Wave_1_Intro,
        Opt_FirstFight_Wave_1_SkillAdvise,
        FirstFight_Wave_1_Win,
        FirstFight_Wave_2_Intro,
        Opt_FirstFight_Wave_2_SkillAdvise_1,
        Opt_FirstFight_Wave_2_SkillAdvise_2,
        FirstFight_Wave_2_SkillAdvise_3,
        Opt_FirstFight_Wave_2_SkillAdvise_4,
        FirstFight_Wave_2_Win,
        Camp,
    }
}
