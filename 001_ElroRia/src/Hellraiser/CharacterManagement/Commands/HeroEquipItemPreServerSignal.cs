/*
 * Strange IoC signal carrying a hero model, an equipment item and a slot index.
 */
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class HeroEquipItemPreServerSignal : Signal<ActorDataModel, EquipmentItem, int>
    {
    }
}
