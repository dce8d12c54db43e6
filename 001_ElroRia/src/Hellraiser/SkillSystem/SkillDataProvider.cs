/*
 * Skill-specific data provider that adds nothing to BaseDataProvider.
 */
using QuabeTo.CommandSystem.Commands;

namespace ElroRia.Hellraiser.SkillSystem
{
    public class SkillDataProvider : BaseDataProvider
    {
    }
}
