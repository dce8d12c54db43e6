/*
 * Base command for gameplay configuration: Execute runs four overridable hooks in a fixed order
 * (injection, command, mediator, then network bindings), and each hook is empty here. The two
 * helpers bind a server signal as a singleton, bind it to a command, and register that same
 * instance with a server command model under a numeric id.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using SilentOrbit.ProtocolBuffers;
using strange.extensions.command.impl;
using strange.extensions.mediation.api;

namespace ElroRia.Hellraiser.Net.Config
{
    public class AGameplayConfigCommand : Command
    {
        /// <summary>
        /// This class assigns neither model, so a subclass must set the one it uses before
        /// MapNetworkCommands runs, because the helpers dereference it.
        /// </summary>
        protected ServerCommandModel serverCommandBinder;
        protected IServerCoreCommandModel serverCoreCommandBinder;

        [Inject]
        public IMediationBinder MediationBinder {get;set;}

        override public void Execute()
        {
            MapInjectiorBindings();
            MapCommandBindings();
            MapMediatorBindings();
            MapNetworkCommands();
        }

        virtual protected void MapInjectiorBindings()
        {
        }

        virtual protected void MapCommandBindings()
        {
        }

        virtual protected void MapMediatorBindings()
        {
        }

        virtual protected void MapNetworkCommands()
        {
        }


        /// <summary>
        /// Maps the network response with the specified signal and command
        /// </summary>
        /// <typeparam name="TSignal"></typeparam>
        /// <typeparam name="TComannd"></typeparam>
        /// <param name="cmd">Cmd shod be included in the Commands enum</param>
        protected void MapNetworkCommand<TSignal, TComannd>(Generated.Commands cmd) where TSignal : ServerClientSignal where TComannd : Command
        {
            injectionBinder.Bind<TSignal>().ToSingleton();
            commandBinder.Bind<TSignal>().To<TComannd>();
            // Because the singleton binding comes first, GetInstance returns the shared instance,
            // so the registered signal is the one bound to TComannd.
            serverCommandBinder.RegisterSignal(injectionBinder.GetInstance<TSignal>(), (int)cmd);
        }

        protected void MapSilentOrbitCommand<TSignal, TComannd>(Generated.Commands cmd) where TSignal : ServerClientSignal where TComannd : Command
        {
            injectionBinder.Bind<TSignal>().ToSingleton();
            commandBinder.Bind<TSignal>().To<TComannd>();
            // Differs from MapNetworkCommand only by registering with serverCoreCommandBinder.
            serverCoreCommandBinder.RegisterSignal(injectionBinder.GetInstance<TSignal>(), (int)cmd);
        }
    }
}
