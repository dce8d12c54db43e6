/*
 * Base for the bot's Behavior Designer actions. It injects a subclass's [Inject] properties on
 * awake, then returns whatever currentStatus the subclass last stored, so work finished in
 * asynchronous callbacks ends the task on the next tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.General.Enums;
using strange.extensions.command.api;
using strange.extensions.command.impl;
using strange.extensions.injector.api;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    public abstract class BaseInjectableAction : Action
    {
        /// <summary>
        /// Not reset by the base class. Each subclass must assign it in OnStart, otherwise OnUpdate
        /// returns the value left from a previous run.
        /// </summary>
        protected TaskStatus currentStatus;

        private string className;

        public override void OnAwake()
        {
            Things.Get<IInjector>().Inject(this);
            this.className = GetType().Name;
        }

        public override void OnStart()
        {
            base.OnStart();
            this.Log(ELoggerLevel.LOG, "Start");
        }

        public override TaskStatus OnUpdate()
        {
            return this.currentStatus;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            this.Log(ELoggerLevel.LOG, "End");
        }

        public void Log(ELoggerLevel pLevel, string pEntry)
        {
            BotLogger.Log(pLevel, this.className + " :: " + pEntry);
        }
    }
}
