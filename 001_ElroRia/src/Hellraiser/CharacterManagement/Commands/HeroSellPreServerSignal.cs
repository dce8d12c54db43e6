/*
 * Strange IoC signal carrying the array of hero ids to sell.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class HeroSellPreServerSignal : Signal<int[]>
    {
    }
}
