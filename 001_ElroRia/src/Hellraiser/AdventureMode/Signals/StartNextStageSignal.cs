/*
 * Declares a signal type that passes one int to its listeners.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.AdventureMode.Signals
{
    public class StartNextStageSignal : Signal<int>
    {
    }
}
