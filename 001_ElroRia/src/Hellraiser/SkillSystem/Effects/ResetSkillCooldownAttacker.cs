/*
 * Resets one skill cooldown of the attacker in the current combat. Execute takes the combat token
 * from the command data, resets the cooldown of the configured skill slot on that token's attacker
 * and completes at once.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem.Effects
{
	[Node("Reset skill cooldown on attacker", "Set skill cooldown to 0 for attacker.")]
	public class ResetSkillCooldownAttacker : GameCommand
	{
		/// <summary>
		/// Which of the attacker's skill slots gets its cooldown reset; Skill1 unless set
		/// otherwise.
		/// </summary>
		public ESkillAssignment skillAssignment = ESkillAssignment.Skill1;
		
		public override IGameCommand Clone()
		{
			return new ResetSkillCooldownAttacker()
			{
				skillAssignment = skillAssignment,
			};
		}

		public override void Execute()
		{
			base.Execute();
			var combatToken = data.Get<CombatToken>();
			combatToken.Attacker.ResetSkillCooldown(skillAssignment);
			// Completion is reported within the same Execute call, after the reset.
			Complete();
		}
	}
}
