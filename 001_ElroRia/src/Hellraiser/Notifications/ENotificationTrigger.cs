namespace ElroRia.Hellraiser.Notifications
{
 /// <summary>
 /// Values are explicit and have gaps, so give any new member its own explicit number to leave
 /// existing ones unchanged.
 /// </summary>
 public enum ENotificationTrigger
 {
   // Realtime notifications coming from server
   PotionsFull = 11,

   FightingPitNewTier = 21,
   FightingPitTierTimeRunningOut = 22,
 }
}
