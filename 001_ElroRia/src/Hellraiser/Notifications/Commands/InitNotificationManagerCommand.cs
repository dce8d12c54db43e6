/*
 * A command whose Execute calls Init on the injected NotificationManager.
 */
using strange.extensions.command.impl;

namespace ElroRia.Hellraiser.Notifications.Commands
{
    public class InitNotificationManagerCommand : Command
    {
        [Inject]
        public NotificationManager Notifications {get;set;}

        public override void Execute()
        {
            Notifications.Init();
        }
    }
}
