/*
 * Sets up the defeat dialog. It shows the localized defeat title and, only when the combat mode in
 * its properties is PVP, shows the dominance info with the gained points from CombatModel,
 * formatted with no decimals.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common;
using Localize = Core.Localization.Localize;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.DefeatDialog
{
    using TMPro;
    using UnityEngine;

    public class DefeatDialog : BaseCombatEndDialog<DefeatPopupVO>
    {
        [SerializeField] private TextMeshProUGUI titleField;
        [SerializeField] private GameObject pvpDominanceInfo;
        [SerializeField] private TextMeshProUGUI txtDominancePoints;
        
        [Inject]
        public CombatModel CombatModel { get; set; }

        public override void Initialize()
        {
	        base.Initialize();
	        
	        titleField.text = Localize.Text("adventureMode_dialog_defeat_title");
	        
	        // Configure PVP
	        if (Properties.CombatMode == ECombatMode.PVP)
	        {
		        // The mode comes from the dialog properties, not from CombatModel.Mode, while the
		        // points still come from CombatModel.
		        pvpDominanceInfo.SetActive(true);
		        txtDominancePoints.text = Localize.Number(CombatModel.GainedDominancePoints, 0);
	        }
	        else
	        {
		        pvpDominanceInfo.SetActive(false);
	        }
        }
    }
}
