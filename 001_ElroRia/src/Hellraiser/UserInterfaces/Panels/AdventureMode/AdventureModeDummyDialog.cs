/*
 * Closing removes this view through UiManager and then dispatches HideAdventureModeSignal.
 */
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.AdventureMode
{
	public class AdventureModeDummyDialog : AViewController
	{
		[Inject]
		public HideAdventureModeSignal HideAdventureModeSignal { get; set; }

		public override void Close()
		{
			UiManager.Close(this);
			HideAdventureModeSignal.Dispatch();
		}
	}
}
