/*
 * A command that shows the dialog described by Dialog through UIManager. Dialog and Properties are
 * plain settable properties, not injected, so they must be assigned before Execute runs.
 */
using strange.extensions.command.impl;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.Levels.Transition.TransitionOps
{
	public class OpenDialogTransitionOp : Command
	{
		#region -------------------------------------------------- Injects

		[Inject]
		public UIManager UiManager { get; set; }

		#endregion

		#region -------------------------------------------------- Members

		public UIAssetDescriptionVO Dialog { get; set; }
		public IViewPropertiesVO Properties { get; set; }

		#endregion

		#region ------------------------------------------- Abstract Methods

		public override void Execute()
		{
			// A null Properties selects the overload that takes only the dialog description.
			if (Properties == null)
			{
				UiManager.Show(Dialog);
			}
			else
			{
				UiManager.Show(Dialog, Properties);
			}
		}

		#endregion
	}
}
