/*
 * Holds the client's energy state for adventure, tower and PvP modes as three EnergyVO objects.
 * After injection, Initialize subscribes Tick to the per-second time callback. Tick advances only
 * the adventure-mode timer and dispatches RequestEnergyPreServerSignal when that timer is used up.
 * Update is the write path for server values: it overwrites one VO, stamps TimeReceived and
 * dispatches EnergyUpdatedCallback with the changed VO.
 */
using System;
using UnityEngine;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Energy.Commands;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Energy.Models
{
    public class EnergyModel
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        [Inject]
        public TimeCallbacks TimeCallbacks { get; set; }
        [Inject]
        public RequestEnergyPreServerSignal RequestEnergyPreServerSignal { get; set; }

        public EnergyVO AdventureModeEnergyVo { get; private set; }
        public EnergyVO TowerModeEnergyVo { get; private set; }
        public EnergyVO PvPEnergyVo { get; private set; }
        public DateTime TimeReceived { get; private set; }

        public EnergyModel()
        {
            // Defaults hold until the first Update: one unit, cap 20, no time passed, and a refill
            // interval of 600 s for adventure and 1800 s for tower and PvP.
            AdventureModeEnergyVo = new EnergyVO(EEnergyType.AdventureMode, 1, 20, 0, 600);
            TowerModeEnergyVo = new EnergyVO(EEnergyType.TowerMode, 1, 20, 0, 1800);
            PvPEnergyVo = new EnergyVO(EEnergyType.PvPMode, 1, 20, 0, 1800);
            TimeReceived = DateTime.UtcNow;
        }

        /// <summary>
        /// Runs after injection, so TimeCallbacks is set when the listener is added. TimeReceived
        /// is reset to the time the model is actually ready.
        /// </summary>
        [PostConstruct]
        public void Initialize()
        {
            TimeReceived = DateTime.UtcNow;
            TimeCallbacks.UpdateEverySecondCallback.AddListener(Tick);
        }

        /// <summary>
        /// Only adventure mode is advanced here; tower and PvP timers change only through Update.
        /// Example: after Update(AdventureMode, 5, 20, 590, 600), TimeRemaining is 10. After ten
        /// one-second ticks it reaches 0 and the request is dispatched. Until a reply resets
        /// TimePassed, every further tick dispatches again.
        /// </summary>
        private void Tick(float deltaUnscaledSecond)
        {
            AdventureModeEnergyVo.AddTimePassed(deltaUnscaledSecond);
            if (AdventureModeEnergyVo.CanRefill && AdventureModeEnergyVo.TimeRemaining <= 0)
            {
                RequestEnergyPreServerSignal.Dispatch();
            }
        }

        /// <summary>
        /// Updates the energy and dispatches the energy updated callback.
        /// </summary>
        /// <param name='energyType'>
        /// Energy type.
        /// </param>
        /// <param name='energy'>
        /// Energy.
        /// </param>
        /// <param name='energyRefillCap'>
        /// Energy refill cap.
        /// </param>
        /// <param name='time'>
        /// Time.
        /// </param>
        /// <param name='timeInterval'>
        /// Time interval.
        /// </param>
        public void Update(EEnergyType energyType, int energy, int energyRefillCap, int time, int timeInterval)
        {
            EnergyVO energyVo = null;
            switch (energyType)
            {
              case EEnergyType.AdventureMode:
                AdventureModeEnergyVo.Amount = energy;
                AdventureModeEnergyVo.TimePassed = time;
                AdventureModeEnergyVo.TimeToRefill = timeInterval;
                // A time equal to the interval turns refilling off, so Tick never asks the server
                // for that mode. For example, time 600 with interval 600 gives false, while time 0
                // with interval 600 gives true.
                AdventureModeEnergyVo.CanRefill = (time != timeInterval);
                AdventureModeEnergyVo.RefillCap = energyRefillCap;
                energyVo = AdventureModeEnergyVo;
                break;
              case EEnergyType.TowerMode:
                TowerModeEnergyVo.Amount = energy;
                TowerModeEnergyVo.TimePassed = time;
                TowerModeEnergyVo.TimeToRefill = timeInterval;
                TowerModeEnergyVo.CanRefill = (time != timeInterval);
                TowerModeEnergyVo.RefillCap = energyRefillCap;
                energyVo = TowerModeEnergyVo;
                break;
              case EEnergyType.PvPMode:
                PvPEnergyVo.Amount = energy;
                PvPEnergyVo.TimePassed = time;
                PvPEnergyVo.TimeToRefill = timeInterval;
                PvPEnergyVo.CanRefill = (time != timeInterval);
                PvPEnergyVo.RefillCap = energyRefillCap;
                energyVo = PvPEnergyVo;
                break;
              default:
                // For an unknown type no VO changes and energyVo stays null, yet TimeReceived is
                // still updated and listeners receive null.
                LoggerUtil.LogError(LoggerTags.ErrorAssert, "Invalid energy type: " + energyType);
                break;
            }

            // Uses UTC, unlike EnergyVO's own TimeReceived, which is set from local time and is
            // not touched here.
            TimeReceived = DateTime.UtcNow;
            AccountCallbacks.EnergyUpdatedCallback.Dispatch(energyVo);
        }

        public void UpdateTimeReceived(DateTime newTime)
        {
            TimeReceived = newTime;
        }

        public override string ToString()
        {
            // Reports only the adventure-mode values.
            return string.Format("[EnergyModel: Type={0}, Energy={1}/{2}, Time={3}]", AdventureModeEnergyVo.Type, AdventureModeEnergyVo.Amount, AdventureModeEnergyVo.RefillCap, AdventureModeEnergyVo.TimePassed);
        }
    }
}
