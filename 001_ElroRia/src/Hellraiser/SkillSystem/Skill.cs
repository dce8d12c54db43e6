/*
 * Runs a skill as the root node of a command graph. It binds a SkillDescription and the icon into
 * its own data provider, then on Execute hands that provider to its command chain and runs it. The
 * skill completes when the chain raises OnComplete and cancels when the chain raises OnCancel.
 * With no chain it completes at once.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using QuabeTo.CommandSystem.Serializing;
using ElroRia.Hellraiser.Combat.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
    [Node("Skill", "The root node of a skill.", 0xBB0000)] // 12255232
    public class Skill : GameCommand
    {
        /// <summary>
        /// Key looked up in the description's balancing list for the cooldown. A numeric string is
        /// used directly as the value, and a key that matches nothing gives 1.
        /// </summary>
        public string cooldownBalancingKey = "cooldown";

        public SkillID ID;
        public string name;
        public string textId;
        [ExternalAsset]
        public Sprite icon;
        [NodeConnection]
        public IGameCommand commandChain;
        public float actionTime;
        public ESkillType skillType;

        public Skill()
        {
            data = new SkillDataProvider();
        }

        public float cooldown { get; set; }

        public void DoDataBindings(SkillDescription description)
        {
            // The description is bound first, so the chain can read it later through the same
            // provider that Execute passes on.
            data.Bind(description);
            cooldown = description.GetBalancingValue(cooldownBalancingKey);
            data.Bind(icon);
        }

        protected bool hasError;

        public override void Execute()
        {
            hasError = false;

            if (commandChain == null || hasError)
            {
                Complete();
                return;
            }

            // The chain shares the skill's provider, so every node in it sees the bound
            // description and icon.
            commandChain.data = data;
            commandChain.OnComplete += OnSubcommandComplete;
            commandChain.OnCancel += OnSubcommandCancel;
            commandChain.Execute();
        }

        public override void Cancel()
        {
            // Handlers are removed before the chain is cancelled, so a cancel event raised by the
            // chain cannot call back into this method.
            if (commandChain != null)
            {
                commandChain.OnComplete -= OnSubcommandComplete;
                commandChain.OnCancel -= OnSubcommandCancel;
                commandChain.Cancel();
            }
            base.Cancel();
        }

        private void OnSubcommandComplete(IGameCommand cmd)
        {
            Complete();
        }

        private void OnSubcommandCancel(IGameCommand cmd)
        {
            Cancel();
        }

        public override void Reset()
        {
            if (commandChain != null)
                commandChain.Reset();
            base.Reset();
        }

        public override IGameCommand Clone()
        {
            // The Skill constructor gives the clone a fresh SkillDataProvider, but commandChain is
            // the same instance. SkillBlueprint.Construct replaces it with a newly built chain.
            return new Skill
            {
                ID = ID,
                name = name,
                textId = textId,
                icon = icon,
                cooldown = cooldown,
                cooldownBalancingKey = cooldownBalancingKey,
                actionTime = actionTime,
                commandChain = commandChain,
                skillType = skillType
            };
        }

        public override string ToString()
        {
            return name + " (id: " + ID.ID + ")";
        }
    }
}
