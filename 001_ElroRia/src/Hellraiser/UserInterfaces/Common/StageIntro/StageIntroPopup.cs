namespace ElroRia.Hellraiser.UserInterfaces.Common.StageIntro
{
    using RockyCore.UserInterfaces.Views;
    using RockyCore.UserInterfaces.VOs;
    using UnityEngine;
    using TMPro;
    using Hellraiser.Localization.Helpers;
    using Localization;
    using global::Core.Localization;
    using Account;
    using Combat.Models;
    using Combat.Enums;
    using AdventureMode.VOs;

    /// <summary>
    /// Stage intro popup: Initialize reads the combat mode from its properties, shows either the
    /// PvE or the PvP graphics, and fills the matching title. A PvE title combines world and stage
    /// numbers from the current combat's stage address with a localized stage title. Closing is
    /// two-step: OnClickClose starts the animation and sets a flag, and Update polls each frame,
    /// calling Close once the animation has stopped.
    /// </summary>
    public class StageIntroPopup : AViewController<StageIntroPopupVO>
    {

        [SerializeField]
        private GameObject pveGraphics;
        [SerializeField]
        private GameObject pvpGraphics;

        [SerializeField]
        private TextMeshProUGUI titlePvETextField;
        [SerializeField]
        private TextMeshProUGUI titlePvPTextField;

        [SerializeField]
        private Animation anim;

        [Inject]
        public CombatModel CombatModel { get; set; }


        private bool isFadding;

        protected override void Awake()
        {
            base.Awake();
            isFadding = false;
        }

        public override void Initialize()
        {
            // Both graphics are hidden first, so a mode with no case shows neither.
            pveGraphics.SetActive(false);
            pvpGraphics.SetActive(false);


            switch (Properties.ComabtMode)
            {
                case ECombatMode.PVE:
                    pveGraphics.SetActive(true);

                    StageAddress addr = CombatModel.CombatVO.StageAddress;

                    // IDs are zero-based and shown plus one. WorldID 0 and StageID 4 give
                    // "<size=42>1›</size>5 " followed by the stage title, and the size tag
                    // enlarges only the world number and the separator.
                    titlePvETextField.text = "<size=42>" + (addr.WorldID + 1 + "›</size>" + (addr.StageID + 1)) + " " + LocalizeHelper.StageTitle(addr);

                    break;
                case ECombatMode.PVP:
                    pvpGraphics.SetActive(true);
                    titlePvPTextField.text = Localize.Text("pvp_intro_stage");
                    break;
            }
        }

        public void OnClickClose()
        {
            anim.Play();
            // Closing is deferred until Update sees that the animation has finished.
            isFadding = true;
        }

        protected void Update()
        {
            if (isFadding)
            {
                // If the animation is not playing at all, the popup closes on the first frame
                // after the click.
                if (anim.isPlaying)
                    return;


                isFadding = false;
                Close();
            }
        }

    }

    public class StageIntroPopupVO : IViewPropertiesVO
    {
        public ECombatMode ComabtMode;

        public StageIntroPopupVO(ECombatMode pCombatMode)
        {
            this.ComabtMode = pCombatMode;
        }

        
    }
}
