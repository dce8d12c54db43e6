/*
 * Carries the tab the PvP ranking dialog opens with; TabToOpen is set once in the constructor and
 * read in the dialog's Initialize.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvpRankingDialog
{
	public class PvpRankingDialogVO : IViewPropertiesVO
    {
		public IViewController PreviousView { get; private set; }
		public EPvpRankingTab TabToOpen { get; private set; }

		public PvpRankingDialogVO( EPvpRankingTab pTabToOpen )
		{
			TabToOpen = pTabToOpen;
		}
    }
}
