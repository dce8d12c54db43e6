/*
 * Selects a server zone by sending its name as ASCII bytes to the socket service inside a binary
 * command with code 1.
 */
namespace ElroRia.RockyCore.MessageHandling.Commands
{
    using System.Text;

    using ElroRia.RockyCore.MessageHandling.VOs;
    using ElroRia.Hellraiser.Common;
    using ElroRia.RockyCore.MessageHandling.Models;
    using ElroRia.Hellraiser.Net.VOs;

    using strange.extensions.signal.impl;
    using strange.extensions.command.impl;

    using UnityEngine;

    using Core.Net;

    public class SelectZoneSignal : Signal<string>
    {
    }

    public class SelectZoneCommand : Command
    {
        [Inject]
        public ISocketService SocketService { get; set; }

        [Inject]
        public string Zone { get; set; }

        public override void Execute()
        {
            // Encoding.ASCII replaces any character outside ASCII with a question mark, so
            // non-ASCII zone names are sent altered.
            byte[] zoneNameAsByte = Encoding.ASCII.GetBytes(Zone);

            SocketService.Send(new BinaryServerCommand(1, zoneNameAsByte));
        }
    }
}
