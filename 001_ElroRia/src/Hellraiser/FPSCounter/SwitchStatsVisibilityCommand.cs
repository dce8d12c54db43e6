/*
 * Shows the stats display through StatsDebugController.Instance, which Awake must already have
 * set.
 */
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.FPSCounter
{
  public class SwitchStatsVisibilityCommand : Command
  {
    public override void Execute()
    {
      StatsDebugController.Instance.Show();
    }
  }
}
