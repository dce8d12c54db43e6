/*
 * Adds nothing to ServerClientSignal; only its distinct type matters, despite the extra usings.
 */
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.CharacterManagement.Net.Commands
{
	public class HeroEquipItemsSignal : ServerClientSignal
	{
		
	}
}
