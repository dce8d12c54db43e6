/*
 * Keeps a prototype skill and a blueprint of its command chain, and builds separate skills from
 * them. Construct clones the prototype, gives the clone a new data provider and builds a fresh
 * chain against that provider, so skills made from one blueprint share no chain or data.
 */
using QuabeTo.CommandSystem.Commands.Blueprints;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    public class SkillBlueprint : IBlueprint<Skill>
    {
        private Skill prototype;
        private CommandChainBlueprint prototypeCommandChain;

        public SkillBlueprint(Skill skill)
        {
            prototype = skill;

            if (prototype.commandChain != null)
            {
                prototypeCommandChain = new CommandChainBlueprint(prototype.commandChain);
            }
        }

        public string SkillId
        {
            get { return prototype.ID.ID; }
        }

        public string SkillName
        {
            get { return prototype.name; }
        }

        public string IconName
        {
            // Requires the prototype to have an icon assigned.
            get { return prototype.icon.name; }
        }

        public Skill Construct()
        {
            var clone = prototype.Clone() as Skill;
            clone.data = new SkillDataProvider();

            if (prototypeCommandChain != null)
            {
                // Building the chain against clone.data lets its nodes read what DoDataBindings
                // binds into that provider later.
                clone.commandChain = prototypeCommandChain.Construct(clone.data);
            }

            return clone;
        }

        public void Update(Skill skill)
        {
            prototype = skill.Clone() as Skill;
            if (skill.commandChain != null)
            {
                prototypeCommandChain.Update(skill.commandChain);
            }
        }
    }
}
