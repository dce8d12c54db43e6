/*
 * Defines combat timing: a pause flag, a resettable real-time counter, and a time scale made of a
 * base value and a multiplier.
 */
namespace ElroRia.Hellraiser.Combat.Services
{
 public interface ICombatTimeService
 {
   bool IsPaused { get; }
   float CurrentRealTime { get; }
   float BaseTimeScale { get; }
   float MultiplierTimeScale { get; }

   void SetPaused(bool pause);
   void SetBaseTimeScale(float baseTimeScale);
   void SetTimeScaleMultiplier(float multiplier);
   void ResetTimeScale();
   void ResetCurrentRealTime();
 }
}
