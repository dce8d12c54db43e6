/*
 * Factory contract that builds a SkillPanel view from a SkillsPanelVO value object.
 */
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Factories
{
    public interface ISkillsPanelFactory
    {
        SkillPanel Create(SkillsPanelVO skillsVo);
    }
}
