/*
 * Declares a view controller with no members of its own; all of its behaviour comes from
 * AViewController.
 */
using ElroRia.RockyCore.UserInterfaces.Views;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog
{
    public class ReconnectDialogViewController : AViewController
    {
    }
}
