/*
 * A Strange IoC signal that carries a DamagePopupVO to its listeners and adds nothing to the base
 * Signal.
 */
using UnityEngine;
using ElroRia.Hellraiser.Combat.Feedback.VOs;

namespace ElroRia.Hellraiser.Combat.Feedback.Commands
{
    public class DamagePopupSignal : strange.extensions.signal.impl.Signal<DamagePopupVO>
    {
        public DamagePopupSignal()
        {

        }
    }

}
