/*
 * Strange IoC signal carrying one RelicUnequipServerVO payload.
 */
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Equipment.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class HeroUnequipItemPreServerSignal : Signal<RelicUnequipServerVO>
    {
    }
}
