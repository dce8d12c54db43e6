/*
 * Declares a parameterless Strange signal with no members of its own.
 */
using JetBrains.Annotations;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    [UsedImplicitly]
    public class ConnectToGPServicesSignal : Signal
    {
    }
}
