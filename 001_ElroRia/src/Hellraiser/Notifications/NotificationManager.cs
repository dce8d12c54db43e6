/*
 * Stores the player's notification choice as an int in PlayerPrefs and turns a platform
 * notification service on or off to match it. Init reads the stored status. Enabled turns the
 * service on, and Disabled cancels everything. NotSet also cancels everything, but it listens to
 * the login and account-update callbacks so that the first non-default account switches
 * notifications on. On its first successful enable, the class loads NotificationSettings and
 * builds one injected submanager per definition. Later enables ask those submanagers to send again
 * the time they last scheduled.
 */
using System;
using System.Collections.Generic;
using Core.Localization;
using Core.PushNotifications;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Notifications.SubManagers;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.SimpleLogger;
using strange.extensions.injector.api;
using UnityEngine;

namespace ElroRia.Hellraiser.Notifications
{
	public class NotificationManager
	{
		/// <summary>
		/// These numeric values are what PlayerPrefs stores, so renumbering them would misread a
		/// status saved by an earlier run.
		/// </summary>
		public enum EStatus
		{
			NotSet = 0,
			Disabled = 2,
			Enabled = 1
		}

		public const string PlayerPrefsKey = "NotificationManager_Status";

		private NotificationSettings settings;
		private bool notificationsInitialized;
		private List<ABaseNotificationSubmanager> notificationSubmanagers;

		[Inject]
		public INotificationService Service { get; set; }

		[Inject]
		public AccountCallbacks AccountCallbacks { get; set; }

		[Inject]
		public AccountDataModel AccountDataModel { get; set; }

		[Inject]
		public IInjectionBinder InjectionBinder { get; set; }

		public void Init()
		{
			notificationSubmanagers = new List<ABaseNotificationSubmanager>();

			if (NotificationStatus == EStatus.Enabled )
			{
				EnableNotificationsInternal();
			}
			else if (NotificationStatus == EStatus.Disabled)
			{
				DisableNotificationsInternal(true);
			}
			else
			{
				AccountCallbacks.LoginSuccessCallback.AddListener(DoCheckDefaultAccount);
				AccountCallbacks.UpdateAccountDataSuccessCallback.AddListener(DoCheckDefaultAccount);

				// This only turns off the service and does not write PlayerPrefs, so the status
				// stays NotSet and WillBeEnabledByGame stays true.
				DisableNotificationsInternal(true);
			}
		}

		private void DoCheckDefaultAccount()
		{
			// A default account leaves both listeners attached, so the check runs again on every
			// later login or account update.
			if (!AccountDataModel.AccountDataVo.IsDefaultAccount)
			{
				if (NotificationStatus == EStatus.NotSet)
				{
					EnableNotifications();
				}

				// removing because we don't want to enable the notifications multiple times for devices which didn't have the choice to enable them the first time
				AccountCallbacks.LoginSuccessCallback.RemoveListener(DoCheckDefaultAccount);
				AccountCallbacks.UpdateAccountDataSuccessCallback.RemoveListener(DoCheckDefaultAccount);
			}
		}

		public EStatus NotificationStatus
		{
			// A missing key reads as NotSet, and Init sends any stored value other than Enabled or
			// Disabled down the NotSet path.
			get { return (EStatus)PlayerPrefs.GetInt( PlayerPrefsKey, (int)EStatus.NotSet); }
		}

		public bool WillBeEnabledByGame
		{
			get { return NotificationStatus == EStatus.NotSet; }
		}

		public void EnableNotifications()
		{
			if (NotificationStatus == EStatus.Enabled)
			{
				return;
			}

			// The status is written before the internal work, so the failure path in
			// EnableNotificationsInternal can overwrite it with Disabled.
			PlayerPrefs.SetInt(PlayerPrefsKey, (int)EStatus.Enabled);
			
			EnableNotificationsInternal();
		}

		public void DisableNotifications(bool removeAllNotifications = true)
		{
			if (NotificationStatus == EStatus.Disabled)
			{
				return;
			}

			PlayerPrefs.SetInt(PlayerPrefsKey, (int)EStatus.Disabled);
			
			DisableNotificationsInternal(removeAllNotifications);
		}

		private void EnableNotificationsInternal()
		{
			Service.Enable();
			
			if (!settings)
			{
				// The settings are loaded lazily and cached in the field; the checks use Unity's
				// object-to-bool conversion, which is false for a null or destroyed asset.
				settings = Things.Get<AssetBundleModel>().Get<NotificationSettings>(ResourcePathGenerator.GetNotificationSettingsName(), "notifications");
			}
			
			if (!settings)
			{
				LoggerUtil.LogError(LoggerTags.LOAD_GAME, "NotificationSettings could not be loaded from the AssetBundleModel.");
				DisableNotifications();
				return;
			}

			// The first successful enable creates the submanagers, and later enables only send
			// again what they last scheduled, so their listeners are not registered twice.
			if (!notificationsInitialized)
			{ 
				notificationsInitialized = true;
				InitNotifications();
			}
			else
			{
				RescheduleLastNotifications();
			}
		}

		private void DisableNotificationsInternal( bool removeAllNotifications)
		{
			if (removeAllNotifications)
			{
				// only cancel notifications if all are supposed to be removed. 
				// this prevents that when the app is minimized and therefore notifications are disabled the upcoming notifications won't be shown
				foreach (var trigger in (ENotificationTrigger[]) Enum.GetValues(typeof (ENotificationTrigger)))
				{
					CancelLocalNotification(trigger);
				}
			}

			Service.Disable();
		}

		private void InitNotifications()
		{
			if (Service.UserSettings != null)
			{
				Service.UserSettings.Update(alert: true, vibrate: false, badge: true, sound: true, autoRegister: true);
			}

			for (int i = 0; i < settings.NotificationDefinitions.Count; i++)
			{
				var definition = settings.NotificationDefinitions[i];

				// A new submanager is created for each definition, and triggers without a case
				// return null and are skipped, so those definitions never schedule anything.
				var submanager = NotificationSettings.GetNotificationSubmanager(definition.NotificationTrigger);

				if (submanager != null)
				{
					// inject the important stuff, like callbacks and WhateverModels into the sub manager
					InjectionBinder.injector.Inject(submanager);

					notificationSubmanagers.Add(submanager);
					submanager.Init(this, definition);
				}
			}
		}

		private void RescheduleLastNotifications()
		{
			for (int i = 0; i < notificationSubmanagers.Count; i++)
			{
				notificationSubmanagers[i].RescheduleLastNotification();
			}
		}

		public void ScheduleDelayedLocalNotification( NotificationDefinition notification, long secondsFromNow)
		{
			// Both the stored status and the definition's own flag must allow scheduling;
			// otherwise the call is dropped without cancelling anything already scheduled.
			if (NotificationStatus != EStatus.Enabled || !notification.Enabled)
			{
				return;
			}

			string notificationTitle = Localize.Text(notification.TitleTextID);

			// use "Infernals" as default title if text ID can not be localized
			if (notificationTitle == notification.TitleTextID)
			{
				// A localization is treated as failed when Localize.Text returns the ID itself,
				// and a fixed title is used instead; the message gets no such fallback.
				notificationTitle = "Infernals";
			}

			string notificationMessage = Localize.Text(notification.MessageTextID);

			Service.ScheduleDelayedLocalNotification(notificationMessage, secondsFromNow, notificationTitle, 0, (int)notification.NotificationTrigger);
		}

		public void ScheduleLocalNotification(NotificationDefinition notification, long utcNowSeconds)
		{
			if (NotificationStatus != EStatus.Enabled || !notification.Enabled)
			{
				return;
			}

			string notificationTitle = Localize.Text(notification.TitleTextID);
			string notificationMessage = Localize.Text(notification.MessageTextID);

			Service.ScheduleLocalNotification(notificationMessage, utcNowSeconds, notificationTitle, 0, (int)notification.NotificationTrigger);
		}

		public void CancelLocalNotification( NotificationDefinition notification )
		{
			CancelLocalNotification(notification.NotificationTrigger);
		}

		public void CancelLocalNotification( ENotificationTrigger trigger)
		{
			Service.CancelLocalNotification((int)trigger);
		}

		public static long GetUnixNowTimestamp()
		{
			// Counts whole seconds since 1970-01-01 UTC, with the cast dropping the fraction, so a
			// TotalSeconds of 1000.9 gives 1000.
			var unixTimestamp = (long) (DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
			return unixTimestamp;
		}
	}
}
