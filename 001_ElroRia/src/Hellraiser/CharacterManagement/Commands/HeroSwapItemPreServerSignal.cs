/*
 * Strange IoC signal carrying one RelicSwapServerVO payload.
 */
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Equipment.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class HeroSwapItemPreServerSignal : Signal<RelicSwapServerVO>
    {
    }
}
