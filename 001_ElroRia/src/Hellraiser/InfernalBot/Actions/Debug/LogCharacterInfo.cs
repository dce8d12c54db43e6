/*
 * Writes the given text and then each hero of a shared team list to the bot log at a chosen level.
 * Every hero is written through its ToString, and the task succeeds within OnStart.
 */
using System.Collections.Generic;

using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.InfernalBot.VO;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Debug
{
  [TaskDescription("Logs information about a character")]
  [TaskCategory("InfernalBot/Debug")]
  public class LogCharacterInfo : BaseInjectableAction
  {
    public string text;
    public SharedHeroInfoVOList teamInfo;
    public ELoggerLevel logLevel;
    public bool TrackToGRAC = false;

    public override void OnStart()
    {
      base.OnStart();
      // Each list element is itself a shared variable, so the hero object is read through its
      // Value.
      List<SharedHeroInfoVO> team = teamInfo.Value;

      string toTrack = text;
      Log(logLevel, text);
      for (int i = 0; i < team.Count; ++i)
      {
        Log(logLevel, team[i].Value.ToString());
        toTrack += team[i].Value.ToString();
      }

      currentStatus = TaskStatus.Success;
    }
  }
}
