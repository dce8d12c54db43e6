/*
 * An empty view controller that adds nothing to AViewController.
 */
using ElroRia.RockyCore.UserInterfaces.Views;

namespace Assets.ElroRia.Hellraiser.UserInterfaces.Popovers
{
	public class TestPopover : AViewController
	{
		public TestPopover()
		{
		}
	}
}
