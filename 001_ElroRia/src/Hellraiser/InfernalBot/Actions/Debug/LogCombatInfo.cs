/*
 * Writes combat settings to the bot log at the chosen level: the seed, the speed, then every hero
 * of the current team and of the enemy team. Completes with Success within OnStart.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.InfernalBot.VO;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Debug
{
  [TaskDescription("Log combat configuration")]
  [TaskCategory("InfernalBot/Debug")]
  public class LogCombatInfo : BaseInjectableAction
  {
    public SharedInt combatSeed;
    public SharedFloat combatSpeed;
    public SharedHeroInfoVOList currentTeam;
    public SharedHeroInfoVOList enemyTeam;

    public ELoggerLevel logLevel;
    public bool TrackToGRAC = false;

    public override void OnStart()
    {
      base.OnStart();

      // The shared seed and speed variables are interpolated as objects, not through their Value,
      // so the log shows whatever their ToString produces.
      string toTrack = $"Combat info :: Seed = {combatSeed} :: Speed = {combatSpeed} :: Current Team :: ";
      Log(logLevel, $"Combat info :: Seed = {combatSeed} :: Speed = {combatSpeed}");
      Log(logLevel, $"Current Team :: ");
      // Heroes are read as currentTeam.Value[i].Value because each list entry is a shared variable
      // wrapping the hero data.
      for (int i = 0; i < currentTeam.Value.Count; ++i)
      {
        Log(logLevel, currentTeam.Value[i].Value.ToString());
        toTrack += currentTeam.Value[i].Value.ToString() + " | ";
      }

      Log(logLevel, $"Enemy Team :: ");

      toTrack += " :: Enemy Team :: ";

      for (int i = 0; i < enemyTeam.Value.Count; ++i)
      {
        Log(logLevel, enemyTeam.Value[i].Value.ToString());
        toTrack += enemyTeam.Value[i].Value.ToString() + " | ";
      }

      currentStatus = TaskStatus.Success;

    }
  }
}
