/*
 * Declares a parameterless signal and a command that has only an empty constructor and no Execute
 * override.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Account.Commands.SocialConnects
{
    public class ConnectToGameCenterSignal : Signal {}
    
    public class ConnectToGameCenterCommand : Command 
    {
        public ConnectToGameCenterCommand()
        {
        }
    }
}
