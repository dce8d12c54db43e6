/*
 * Drives Unity's global Time.timeScale for combat as the product of a base scale and a multiplier,
 * with pause forcing it to zero. Both factors are kept while paused, so unpausing restores their
 * product; base 1.5 with multiplier 2 gives 3.
 */
using ElroRia.Hellraiser.Sound.Controller;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Services
{
    public class CombatTimeService : ICombatTimeService
    {
        public const float DOUBLE_TIME_VALUE = 1.5f;
        public const float NORMAL_TIME_VALUE = 1f;

        public bool IsPaused { get; private set; }

        /// <summary>
        /// Time.time advances with Time.timeScale, so this elapsed value runs faster at double
        /// speed and stops while paused.
        /// </summary>
        public float CurrentRealTime
        {
            get { return Time.time - startTime; }
        }

        public float BaseTimeScale { get; private set; }
        public float MultiplierTimeScale { get; private set; }

        private float startTime;

        public CombatTimeService()
        {
            BaseTimeScale = NORMAL_TIME_VALUE;
            MultiplierTimeScale = NORMAL_TIME_VALUE;
            startTime = Time.time;
        }

        public void SetPaused(bool pause)
        {
            if (pause == true)
            {
                IsPaused = true;
                Time.timeScale = 0f;
            }
            else
            {
                IsPaused = false;
                SetTimeScale();
            }
        }

        public void SetBaseTimeScale(float baseTimeScale)
        {
            BaseTimeScale = baseTimeScale;
            // The sound manager is told of the base scale even while paused; the multiplier is
            // never passed on to it.
            SoundManager.Instance.SetCombatBaseTimeScale(BaseTimeScale);
            if (IsPaused == false)
                SetTimeScale();
        }

        public void SetTimeScaleMultiplier(float multiplier)
        {
            MultiplierTimeScale = multiplier;
            if (IsPaused == false)
                SetTimeScale();
        }

        /// <summary>
        /// Also clears the pause flag, so time runs at scale 1 after this call.
        /// </summary>
        public void ResetTimeScale()
        {
            IsPaused = false;
            BaseTimeScale = NORMAL_TIME_VALUE;
            MultiplierTimeScale = NORMAL_TIME_VALUE;
            SetTimeScale();
        }

        public void ResetCurrentRealTime()
        {
            startTime = Time.time;
        }

        private void SetTimeScale()
        {
            Time.timeScale = BaseTimeScale * MultiplierTimeScale;
        }
    }
}
