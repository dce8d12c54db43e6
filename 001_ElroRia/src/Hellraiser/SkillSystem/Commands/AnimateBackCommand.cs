/*
 * Moves the attacker from the combat token back to its start position. The command completes only
 * when the animation controller calls back.
 */
using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using UnityEngine;
using ElroRia.Hellraiser.Combat.Controllers;

namespace ElroRia.Hellraiser.SkillSystem.Commands
{
	[Node("Animate Back", "Move actor back to start combat position")]
	public class AnimateBackCommand : GameCommand
	{
		public float moveBackDuration = 0.5f;
		/// <summary>
		/// The default curve runs linearly from 0 to 1.
		/// </summary>
		public AnimationCurve interpolationCurve = new AnimationCurve(new Keyframe(0,0,1,1),new Keyframe(1,1,1,1));

		public AnimateBackCommand()
        {
        }

		public override void Execute()
		{
			base.Execute();
			// The command's data must hold a CombatToken.
			var combatToken = data.Get<CombatToken>();
			combatToken.Attacker.AnimController.AnimateBack(
				moveBackDuration, 
				interpolationCurve, 
				FinishedAction);
		}
			
		public override IGameCommand Clone()
		{
			// The clone shares the same curve object rather than a copy.
			return new AnimateBackCommand {
				moveBackDuration = moveBackDuration,
				interpolationCurve = interpolationCurve,
			};
		}


		private void FinishedAction()
		{
			Complete();
		}
	}
}
