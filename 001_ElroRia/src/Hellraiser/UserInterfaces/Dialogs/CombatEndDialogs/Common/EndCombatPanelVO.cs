/*
 * Carries the four visibility flags that EndCombatPanel reads. The field initializers and the
 * constructor defaults are all true, so the panel shows everything unless a flag is passed as
 * false.
 */
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common
{
	public class EndCombatPanelVO : IViewPropertiesVO
	{
		public bool showStageTitle = true;
		public bool showEnergy = true;
		public bool showSoftCurrency = true;
		public bool showHardCurrency = true;
		
		public EndCombatPanelVO(bool pShowStageTitle = true, bool pShowEnergy = true, bool pShowSoftCurrency = true, bool pShowHardCurrency = true)
		{
			showStageTitle = pShowStageTitle;
			showEnergy = pShowEnergy;
			showSoftCurrency = pShowSoftCurrency;
			showHardCurrency = pShowHardCurrency;
		}
	}
}
