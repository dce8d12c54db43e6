/*
 * Strange IoC signal carrying one EvolutionVO payload.
 */
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.CharacterManagement.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class DoEvolutionPreServerSignal : Signal<EvolutionVO>
    {
    }
}
