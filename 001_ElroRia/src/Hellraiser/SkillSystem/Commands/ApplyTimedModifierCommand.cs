using QuabeTo.CommandSystem.Attributes;
using QuabeTo.CommandSystem.Commands;
using ElroRia.Hellraiser.Combat.Controllers;

namespace ElroRia.Hellraiser.SkillSystem.Commands
{
	/// <summary>
	/// Hands the skill's timed modifier, initialised with the skill's data, to the caster
	/// (ActorController.Apply), which keeps it until its last charge is consumed.
	/// </summary>
	[Node("Apply timed modifier", "Apply a timed modifier to the caster")]
	public class ApplyTimedModifierCommand : GameCommand
	{
		[NodeConnection]
		public IGameCommand modifier;

		public override IGameCommand Clone()
		{
			return new ApplyTimedModifierCommand() { modifier = modifier };
		}

		public override void Execute()
		{
			base.Execute();
			var lModifier = (TimedModifier)modifier;
			lModifier.Init(data);
			data.Get<CombatToken>().Attacker.Apply(lModifier);
			Complete();
		}
	}
}
