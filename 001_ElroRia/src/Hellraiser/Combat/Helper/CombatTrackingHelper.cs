using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Infernals.Tracking;

namespace ElroRia.Hellraiser.Combat.Helper
{
    /// <summary>
    /// Sends the battle_action tracking events of combat.
    /// </summary>
    public static class CombatTrackingHelper
    {
        /// <summary>
        /// Tracks a chance revive of the actor as a battle_action done by and on its slot.
        /// </summary>
        public static void TrackRevive(ActorController pActor)
        {
            TrackingManager lTrackingManager = Things.Get<TrackingManager>();
            EventBattleActions lEvent = lTrackingManager.GetEvent<EventBattleActions>(ETrackerType.GRAC);
            lTrackingManager.FillBasics((ITrackingEventPINGZ)lEvent);
            lTrackingManager.FillBasics((IGameTrackingEvent)lEvent);
            lEvent.EventId = BattleActionsConstants.EVENT_ID;
            lEvent.Battle_action = "revive";
            lEvent.Action_from = pActor.SlotID;
            lEvent.Action_acts_on = pActor.SlotID;
            lTrackingManager.Track(lEvent, ETrackerType.GRAC);
        }
    }
}
