/*
 * Declares UpgradeEquipmentServerSignal, a ServerClientSignal subclass with no members of its own.
 * Its distinct type sets it apart from the other server-client signals declared beside the
 * equipment commands.
 */
using Core.Net;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using UnityEngine;

namespace ElroRia.Hellraiser.Equipment.Commands
{
  public class UpgradeEquipmentServerSignal : ElroRia.RockyCore.MessageHandling.Signals.ServerClientSignal
	{
	}
}
