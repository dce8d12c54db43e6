/*
 * Schedules a notification shortly before adventure-mode energy reaches its refill cap, and
 * recomputes it on setup and on each adventure-mode energy update. It cancels the notification
 * when energy is already at the threshold or cannot refill.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.Notifications.SubManagers
{
	public class PotionsFullNotificationSubmanager : ABaseNotificationSubmanager
	{
		public const int MIN_POTION_SCHEDULE_THRESHOLD = 15;

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public EnergyModel EnergyModel { get; set; }

		public override void Init(NotificationManager pManager, NotificationDefinition pNotification)
		{
			base.Init(pManager, pNotification);

			AccountCallbacks.EnergyUpdatedCallback.AddListener(OnEnergyUpdated);

			RefreshNotification();
		}

		private void OnEnergyUpdated(EnergyVO vo)
		{
			if (vo.Type != EEnergyType.AdventureMode)
			{
				return;
			}

			RefreshNotification();
		}

		private void RefreshNotification()
		{
			EnergyVO energyVO = EnergyModel.AdventureModeEnergyVo;

			// The notification is cancelled once the amount reaches 15, whatever the refill cap
			// is.
			if (energyVO.Amount >= MIN_POTION_SCHEDULE_THRESHOLD || !energyVO.CanRefill)
			{
				CancelNotification();
				return;
			}

			float timeToRefill = energyVO.TimeToRefill;
			int timeRemaining = energyVO.TimeRemaining;
			int energyUntilMinThreshold = Mathf.Max(energyVO.RefillCap - (energyVO.Amount + 1), 0);  // subtract one to schedule before the energy is actually full

			// For example, with a cap of 20, an amount of 10, 300 seconds per point and 120
			// seconds left on the current point, max(20-11,0) is 9, so the result is 120 + 2700 =
			// 2820 seconds from now.
			int secondsFromNow = timeRemaining + Mathf.CeilToInt(energyUntilMinThreshold * timeToRefill);

			ScheduleDelayedNotification(secondsFromNow);
		}
	}
}
