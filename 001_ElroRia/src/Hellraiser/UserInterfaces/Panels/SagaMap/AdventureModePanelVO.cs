/*
 * Carries the AdventureModeController that AdventureModePanel calls to apply difficulty choices.
 * It is set once at construction.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.AdventureMode.Controllers;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.SagaMap
{
	public class AdventureModePanelVO : IViewPropertiesVO
	{
		public AdventureModePanelVO(AdventureModeController pAdventureModeController)
		{
			AdventureModeController = pAdventureModeController;
		}

		public AdventureModeController AdventureModeController { get; private set; }
	}
}
