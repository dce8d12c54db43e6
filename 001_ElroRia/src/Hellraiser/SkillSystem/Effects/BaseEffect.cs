using QuabeTo.CommandSystem.Commands;
using QuabeTo.CommandSystem.DataProviders;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.SkillSystem.Effects
{
	/// <summary>
	/// An effect inside a modifier's command queue. BaseModifier initialises it with the skill's
	/// data, applies it to the actor the modifier lands on, ticks it on each consumed charge, and
	/// cancels it when the modifier is removed. PermanentModifier switches it with Enable/Disable.
	/// </summary>
	public abstract class BaseEffect : GameCommand
	{
		/// <summary>
		/// The actor this effect was applied to.
		/// </summary>
		public ActorController target;

		public virtual void Init(IDataProvider pData)
		{
			data = pData;
		}

		public virtual bool CanApply(ActorController actor)
		{
			return true;
		}

		public virtual void Apply(ActorController actor)
		{
			target = actor;
		}

		public virtual void ProccessTick(ActorController actor)
		{
		}

		public virtual void Enable()
		{
		}

		public virtual void Disable()
		{
		}
	}
}
