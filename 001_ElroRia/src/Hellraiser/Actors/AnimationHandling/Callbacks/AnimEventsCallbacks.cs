using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Actors.AnimationHandling.Callbacks {
    /// <summary>
    /// One actor's animation events, as AnimEventConverter sends them: every tag, the tags that
    /// play or stop an effect, and footsteps.
    /// </summary>
    public class AnimEventsCallbacks {
        public Signal<string> AnimEventSignal = new Signal<string>();
        public Signal<string> PlayEffectSignal = new Signal<string>();
        public Signal<string> StopEffectSignal = new Signal<string>();
        public Signal FootstepsSignal = new Signal();
    }
}
