/*
 * Holds the world the adventure mode dialog lists and the controller it uses to deselect that
 * world. Both are set only in the constructor.
 */
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
	public class AdventureModeDialogVO : IViewPropertiesVO
	{
		public AdventureModeDialogVO(AdventureModeController pAdventureModeController, WorldVO pWorld)
		{
			World = pWorld;
			AdventureModeController = pAdventureModeController;
		}

		public WorldVO World { get; private set; }
		public AdventureModeController AdventureModeController { get; private set; }
	}
}
