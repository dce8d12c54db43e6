/*
 * When executed, dispatches the finish-initialization signal held on the injected general
 * callbacks object, notifying whatever listeners are attached to it.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Callbacks;

namespace ElroRia.Hellraiser.Core.Commands
{
	class FinishSystemInitialization : Command
	{
		[Inject]
		public GeneralCallbacks GeneralCallbacks { get; set; }


		public override void Execute()
		{
			GeneralCallbacks.FinishSystemInitializationSignal.Dispatch();
		}
	}
}
