/*
 * Base for combat behaviour-tree actions. OnAwake injects dependencies and takes the combat
 * controller from the owning tree's shared variables. OnStart resets currentStatus to Running, and
 * OnUpdate reports it. A subclass finishes by setting currentStatus, either in OnStart or in a
 * later callback.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.SimpleLogger;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	public class BaseCombatAction : Action
	{
		protected NewCombatController combatController;
		protected TaskStatus currentStatus;

		private string className;

		public override void OnAwake()
		{
			// Fills the [Inject] properties that subclasses declare, before their OnStart uses
			// them.
			Things.Get<IInjector>().Inject(this);

			// Explicit cast, so a variable of another type throws here.
			combatController = (NewCombatController) Owner.GetVariable("CombatController").GetValue();

			className = GetType().Name;
		}

		public override void OnStart()
		{
			base.OnStart();
			currentStatus = TaskStatus.Running;
			Log(ELoggerLevel.VERBOSE, "Start");
		}

		public override TaskStatus OnUpdate()
		{
			return currentStatus;
		}

		public override void OnEnd()
		{
			base.OnEnd();
			Log(ELoggerLevel.VERBOSE, "End");
		}

		public void Log(ELoggerLevel pLevel, string pEntry)
		{
			// Only ERROR is written. VERBOSE, LOG and WARNING entries, including the Start and End
			// messages, produce no output.
			switch (pLevel)
			{
				case ELoggerLevel.VERBOSE:
					break;
				case ELoggerLevel.LOG:
					break;
				case ELoggerLevel.WARNING:
					break;
				case ELoggerLevel.ERROR:
					LoggerUtil.LogError(LoggerTags.NODE, DateTimeNow() + className + " :: " + pEntry);
					break;
			}
		}

		private string DateTimeNow()
		{
			return "[" + TimeHelper.GetUtcNowForLogging() + "]: ";
		}
	}
}
