/*
 * Base for combat behaviour-tree decorators. Awake injects dependencies and fetches the combat
 * controller variable, and CanExecute logs before deferring to the library's decorator rule. It
 * keeps no status of its own.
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
	public class BaseCombatDecorator : Decorator
	{
		protected NewCombatController combatController;
 
		private string className;

		public override void OnAwake()
		{
			Things.Get<IInjector>().Inject(this);

			combatController = (NewCombatController) Owner.GetVariable("CombatController").GetValue();

			className = GetType().Name;
		}

		public override bool CanExecute()
		{
			// Log drops VERBOSE, so this call writes nothing.
			Log(ELoggerLevel.VERBOSE, "CanExecute");
			return base.CanExecute();
		}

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
					// Entry format: bracketed UTC time, class name, then " :: " and the text.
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
