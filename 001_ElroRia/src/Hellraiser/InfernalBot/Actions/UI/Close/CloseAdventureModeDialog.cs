using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions.UI.Close
{
    //------------- Close Adventure Mode Dialog
    [TaskCategory("InfernalBot/UI/Close"), TaskDescription("Adventure Mode Dialog")]
    public class CloseAdventureModeDialog : BaseInjectableAction
    {
    }
}
