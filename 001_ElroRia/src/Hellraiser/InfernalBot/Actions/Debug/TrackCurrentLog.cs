/*
 * Calls BotLogger.LogTheLog and, only when TrackToGRAC is set, BotLogger.LogToGRac. It then
 * succeeds immediately, and unlike the other debug actions it does not call base.OnStart.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Debug
{
  [TaskCategory("InfernalBot/Debug")]
  [TaskDescription("Writes text to log")]
  public class TrackCurrentLog : BaseInjectableAction
  {
    public bool TrackToGRAC = false;

    public override void OnStart()
    {
      BotLogger.LogTheLog();
      if (TrackToGRAC)
      {
        BotLogger.LogToGRac();
      }

      currentStatus = TaskStatus.Success;
    }
  }
}
