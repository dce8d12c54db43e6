/*
 * Base for combat behaviour-tree conditionals, set up like the action base. Awake injects
 * dependencies and fetches the combat controller variable. Start resets currentStatus to Running,
 * and each update returns it until a subclass sets Success or Failure.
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
	public class BaseCombatConditional : Conditional
	{
		protected NewCombatController combatController;
		protected TaskStatus currentStatus;

		private string className;

		public override void OnAwake()
		{
			Things.Get<IInjector>().Inject(this);

			// Reads the tree variable named CombatController. The explicit cast throws if it holds
			// another type.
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

		/// <summary>
		/// Writes only ERROR entries, prefixed with a bracketed UTC time and the concrete class
		/// name. Other levels are dropped.
		/// </summary>
		public void Log(ELoggerLevel pLevel, string pEntry)
		{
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
