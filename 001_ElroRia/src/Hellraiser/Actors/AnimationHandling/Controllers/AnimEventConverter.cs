/*
 * Turns animation event tags into actor signals. Every tag first goes out on the general
 * anim-event signal, then goes to either the stop-effect or the play-effect signal. Clip events
 * map specific tags to their own dedicated signals.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.Controllers {
    public class AnimEventConverter {

        public Actor myActor;

        public AnimEventConverter( Actor pActor ) {
            this.myActor = pActor;
        }

        public void ProcessEvent( string eventTag ) {
            this.myActor.AnimEventsCallbacks.AnimEventSignal.Dispatch( eventTag );

            // This is a case-sensitive substring test, so "vfx_stop_aura" goes to the stop signal
            // while "StopAura" goes to the play signal.
            if( eventTag.Contains( "stop" ) ) {
                this.myActor.AnimEventsCallbacks.StopEffectSignal.Dispatch( eventTag );
            } else {
                this.myActor.AnimEventsCallbacks.PlayEffectSignal.Dispatch( eventTag );
            }
        }

        public void ProcessClipEvents( string eventTag ) {
            // Only "footsteps" is recognised here; any other tag is ignored without a log.
            switch( eventTag ) {
                case "footsteps":
                    this.myActor.AnimEventsCallbacks.FootstepsSignal.Dispatch();
                    break;
            }
        }
    }
}
