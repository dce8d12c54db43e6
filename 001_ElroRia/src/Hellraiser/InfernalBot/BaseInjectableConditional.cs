/*
 * Base for Behavior Designer conditional tasks that need injected dependencies. On awake each
 * instance injects itself through the injector fetched from Things.Get and caches its runtime type
 * name. That name then prefixes the start, end and custom lines it sends to BotLogger.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.General.Enums;
using strange.extensions.injector.api;
using BehaviorDesigner.Runtime.Tasks;
namespace ElroRia.Hellraiser.InfernalBot
{
    public abstract class BaseInjectableConditional : Conditional
    {
        private string className;

        protected BaseInjectableConditional()
        {

        }

        public override void OnAwake()
        {
            IInjector lInjector = Things.Get<IInjector>();
            lInjector.Inject(this);

            className = GetType().Name;
        }

        public override void OnStart()
        {
            base.OnStart();
            Log(ELoggerLevel.LOG, "Start");
        }

        public override void OnEnd()
        {
            base.OnEnd();
            Log(ELoggerLevel.LOG,  "End");
        }

        public void Log(ELoggerLevel pLevel, string pEntry)
        {
            BotLogger.Log(pLevel, className +" :: "+ pEntry);
        }
    }
}
