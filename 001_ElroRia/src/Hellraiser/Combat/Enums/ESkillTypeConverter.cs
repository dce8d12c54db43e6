/*
 * Maps a skill type name to ESkillType by exact, case-sensitive match. Any other text, including
 * null, logs an error and falls back to Default.
 */
using UnityEngine;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.Enums
{
    public class ESkillTypeConverter
    {
        public static ESkillType ConvertToEnum(string type)
        {
            switch (type)
            {
                case "Default":     return ESkillType.Default;

                case "Heal":        return ESkillType.Heal;

                case "Attack":      return ESkillType.Attack;

                case "Buff":        return ESkillType.Buff;
                    
                case "Revive":      return ESkillType.Revive;

                case "Debuff":      return ESkillType.Debuff;

                case "SelfHeal":    return ESkillType.SelfHeal;

                // For example, "heal" in lower case lands here and becomes Default.
                default: Debug.LogError("ESkillTypeConverter Unhandled Skill Type " + type);
                        return ESkillType.Default;
            }
        }

    }
}
