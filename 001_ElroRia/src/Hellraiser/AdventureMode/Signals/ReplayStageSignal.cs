/*
 * Declares a signal type that carries no payload to its listeners.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.AdventureMode.Signals
{
    public class ReplayStageSignal : Signal
    {
    }
}
