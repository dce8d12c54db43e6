/*
 * Strange IoC signal carrying one CombinationVO for a chaos merge request.
 */
using strange.extensions.signal.impl;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.CharacterManagement.VOs;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    public class DoChaosMergePreServerSignal : Signal<CombinationVO>
    {
    }
}
