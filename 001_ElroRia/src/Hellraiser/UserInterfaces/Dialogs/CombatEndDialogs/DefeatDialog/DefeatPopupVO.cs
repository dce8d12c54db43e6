/*
 * Passes the combat mode to DefeatDialog, which uses it to decide whether to show PVP dominance
 * points.
 */
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.RockyCore.UserInterfaces.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.DefeatDialog
{
    public class DefeatPopupVO : IViewPropertiesVO
    {
        /// <summary>
        /// Set only through the constructor.
        /// </summary>
        public ECombatMode CombatMode { get; private set; }
        
        public DefeatPopupVO(ECombatMode pCombatMode)
        {
            CombatMode = pCombatMode;
        }
    }
}
