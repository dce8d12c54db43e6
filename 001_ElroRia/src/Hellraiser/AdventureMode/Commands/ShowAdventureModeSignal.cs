/*
 * Parameterless StrangeIoC signal; listeners receive only the fact that it was dispatched.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.AdventureMode.Commands
{
    public class ShowAdventureModeSignal : Signal { }
}
