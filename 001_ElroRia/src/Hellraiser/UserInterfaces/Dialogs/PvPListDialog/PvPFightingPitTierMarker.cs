/*
 * Marks one fighting-pit tier on the PvP list. Setting TierID refreshes the tier name label right
 * away, using a localisation key built from the id.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog
{
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog;
    using ElroRia.RockyCore.UserInterfaces.VOs;
    using ElroRia.RockyCore.UserInterfaces.Views;
    using strange.extensions.mediation.impl;
    using UnityEngine;
    using UnityEngine.UI;
    using TMPro;

    public class PvPFightingPitTierMarker : View
    {
        [SerializeField]
        public GameObject InActiveState;

        [SerializeField]
        private TextMeshProUGUI StageNameText;


        private int _tierID;


        public int TierID
        {
            get
            {
                return this._tierID;
            }
            set
            {
                // The id is stored before the text refresh, since UpdateTextfields reads it back
                // through TierID.
                this._tierID = value;
                this.UpdateTextfields();
            }
        }

        public void UpdateTextfields()
        {
            // TierID 3, for example, gives the key "fighting_pit_tier_3_label". Calling this again
            // re-reads the localised text for the current id.
            this.StageNameText.text = global::Core.Localization.Localize.Text("fighting_pit_tier_" + this.TierID + "_label");
        }

        protected override void OnDestroy()
        {

        }
    }
}
