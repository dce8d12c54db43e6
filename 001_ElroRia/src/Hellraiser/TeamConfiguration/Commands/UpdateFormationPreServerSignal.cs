/*
 * Signal carrying an int and a FormationVO, the same types the pre-server command injects as
 * formationID and Formation.
 */
using strange.extensions.signal.impl;
using ElroRia.Hellraiser.Combat.VOs;

namespace ElroRia.Hellraiser.TeamConfiguration.Commands
{
    public class UpdateFormationPreServerSignal : Signal<int, FormationVO>
    {
    }
}
