using ElroRia.Hellraiser.Actors.Common.Controllers;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Helper
{
    /// <summary>
    /// Notes combat events that the tracking has no event of its own for; they go to the log.
    /// </summary>
    public static class CombatTrackingHelper
    {
        public static void TrackRevive(ActorController pActor)
        {
            Debug.Log("[Combat] Revived: " + pActor.Name);
        }
    }
}
