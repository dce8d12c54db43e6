/*
 * Base for combat sequences. It keeps the library's child-ordering behaviour and adds dependency
 * injection, the combat controller lookup and error-only logging.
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
	public class BaseCombatSequence : Sequence
	{
		protected NewCombatController combatController;
 
		private string className;

		public override void OnAwake()
		{
			// The base sequence setup runs before injection and the controller lookup.
			base.OnAwake();

			Things.Get<IInjector>().Inject(this);

			combatController = (NewCombatController) Owner.GetVariable("CombatController").GetValue();

			// Concrete subclass name, used as the prefix in logged errors.
			className = GetType().Name;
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
