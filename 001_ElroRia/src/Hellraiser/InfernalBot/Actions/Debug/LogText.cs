/*
 * Writes the configured text to the bot log at the configured level and succeeds immediately.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Debug
{
  [TaskCategory("InfernalBot/Debug")]
  [TaskDescription("Writes text to log")]
  public class LogText : BaseInjectableAction
  {
    public string text;
    public ELoggerLevel logLevel;
    public bool TrackToGRAC = false;

    public override void OnStart()
    {
      base.OnStart();
      Log(logLevel, text);

      currentStatus = TaskStatus.Success;
    }
  }
}
