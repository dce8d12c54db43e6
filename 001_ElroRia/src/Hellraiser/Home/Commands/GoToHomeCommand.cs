/*
 * Sends the game to the Home level. The signal's parameterless Dispatch sends true, and the
 * command takes an injected bool as loadLoadingFirst and passes it on. Execute starts HOME load
 * tracking, cleans up the UI, then asks LoadLevelSignal to load Home.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Levels.Transition.Commands;
using ElroRia.Hellraiser.Tracking;
using ElroRia.RockyCore.UserInterface.Components;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Home.Commands
{
  public class GoToHomeSignal : Signal<bool>
  {
    public void Dispatch()
    {
      Dispatch(true);
    }
  }
  
  public class GoToHomeCommand : Command
  {
    [Inject]
    public LoadLevelSignal LoadLevelSignal { get; set; }

    [Inject]
    public bool loadLoadingFirst { get; set; }

    [Inject]
    public UIManager UIManager { get; set; }

    public override void Execute()
    {
      Things.Get<TrackingManager>().StartTrackingLoading("HOME");

      UIManager.CleanUp();
      LoadLevelSignal.Dispatch("Home", loadLoadingFirst);
    }
  }
}
