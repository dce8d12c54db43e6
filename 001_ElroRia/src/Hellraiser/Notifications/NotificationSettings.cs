/*
 * Keeps the editable list of notification definitions as a ScriptableObject asset and maps each
 * trigger to the submanager class that reacts to game events for it. NotificationManager walks the
 * definitions and asks GetNotificationSubmanager for a handler for each trigger. It then passes
 * the definition on, and its read-only properties supply the trigger, the text IDs and the enabled
 * flag.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Notifications.SubManagers;
using UnityEngine;

namespace ElroRia.Hellraiser.Notifications
{
	public class NotificationSettings : ScriptableObject
	{
		/// <summary>
		/// The manager uses the trigger value as the notification id, so two definitions with the
		/// same trigger would replace and cancel each other's notification.
		/// </summary>
		[Tooltip("List of notificiations. Please use only one notification definition per NotificationTrigger.")]
		public List<NotificationDefinition> NotificationDefinitions;

		public static ABaseNotificationSubmanager GetNotificationSubmanager(ENotificationTrigger trigger)
		{
			ABaseNotificationSubmanager result = null;
			// Each call returns a new instance, and a trigger with no case returns null.
			switch (trigger)
			{
				case ENotificationTrigger.PotionsFull:
					result = new PotionsFullNotificationSubmanager();
					break;
				case ENotificationTrigger.FightingPitTierTimeRunningOut:
					result = new FightingPitTimeRunningOutNotificationSubmanager();
					break;
				case ENotificationTrigger.FightingPitNewTier:
					result = new FightingPitNewTierNotificationSubmanager();
					break;
			}

			return result;
		}
	}

	[Serializable]
	public class NotificationDefinition
	{
		[Tooltip("Trigger for scheduling this notification.")]
		[SerializeField]
		private ENotificationTrigger notificationTrigger;

		[Tooltip("Text ID for the notification title.")]
		[SerializeField]
		private string titleTextID; 

		[Tooltip("Text ID for the notification message.")]
		[SerializeField]
		private string messageTextID; 

		[Tooltip("Is this notification enabled?")]
		[SerializeField]
		private bool enabled; 
		
		public ENotificationTrigger NotificationTrigger
		{
			get { return notificationTrigger; }
		}

		public string TitleTextID
		{
			get { return titleTextID; }
		}

		public string MessageTextID
		{
			get { return messageTextID; }
		}

		public bool Enabled
		{
			get { return enabled; }
		}

		public override string ToString()
		{
			return "NotificationDefinition (" + notificationTrigger + "): " + titleTextID;
		}
	}
}
