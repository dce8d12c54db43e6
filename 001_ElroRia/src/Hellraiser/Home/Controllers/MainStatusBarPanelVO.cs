/*
 * View properties for the main status bar panel, carrying the HomeController given at
 * construction, which only this class can replace.
 */
using ElroRia.Hellraiser.Home.Controllers;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public class MainStatusBarPanelVO : IViewPropertiesVO
    {
        public HomeController HomeController { get; private set; }

        public MainStatusBarPanelVO(HomeController homeController)
        {
            this.HomeController = homeController;
        }
    }
}
