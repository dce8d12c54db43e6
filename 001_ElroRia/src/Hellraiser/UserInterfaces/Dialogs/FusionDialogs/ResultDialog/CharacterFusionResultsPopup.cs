/*
 * Shows the outcome of a fusion by comparing snapshots of the hero before and after. Initialize
 * labels the continue button, draws the new hero's icon and calls SetStatsInfo. Its return value
 * picks the success or failure header and decides whether a tyranny reward can appear. Closing, by
 * button or back action, runs the VO's CloseCallback before the base close.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.UserInterface.Widgets;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.FusionDialogs.ResultDialog {
    using UnityEngine.UI;
    using UnityEngine;

    internal class CharacterFusionResultsPopup : BaseConfirmationPopup<CharacterFusionResultsPopupVO> {
        [SerializeField] Text attackLabel;
        [SerializeField] Text oldHealthField;
        [SerializeField] Text oldOffenseField;
        [SerializeField] Text oldDefenseField;
        [SerializeField] Text oldInitiativeField;
        [SerializeField] Text currentHealthField;
        [SerializeField] Text currentOffenseField;
        [SerializeField] Text currentDefenseField;
        [SerializeField] Text currentInitiativeField;
        [SerializeField] Text bonusHealthField;
        [SerializeField] Text bonusOffenseField;
        [SerializeField] Text bonusDefenseField;
        [SerializeField] Text bonusInitiativeField;
        [SerializeField] private Color positiveColor;
        [SerializeField] private Color negativeColor;
        [SerializeField] private UnityEngine.Transform fusionCharacterTransform;
        [SerializeField] private UnityEngine.Transform othersCharactersTransform;

        private CharacterIconWidget _currentCharacterIconWidget;

        public override void Initialize() {
            base.Initialize();

            // The button in the ContinueButton container closes the popup.
            var inventoryButton = GetButtonByContainerName("ContinueButton");
            inventoryButton.text = Localize.Text("fusionSystem_fusionResultDialog_button_close");
            inventoryButton.onClick.AddListener(Close);
            Things.Get<IconFactory>().CreateCharacterIcon(Properties.NewActorDataModel,fusionCharacterTransform.rectTransform());

            // SetStatsInfo fills all stat fields and reports success as a rise in health.
            bool succesfull = SetStatsInfo(Properties.OldActorDataModel, Properties.NewActorDataModel);

            if (succesfull)
            {
                GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("fusionSystem_fusionResultDialog_title"));

                // The reward widget appears only on success and with a positive point count.
                if (Properties.TyrannyPointsEarned > 0)
                {
                    GetWidgetInstance<TyranyRewardWidget>().Initialize(Properties.TyrannyPointsEarned);
                }
            } else {
                GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("fusionSystem_fusionResultDialog_title_unsuccessful"));
            }
        }

        public override void Close() 
        {
            if (Properties.CloseCallback != null) 
            {
                Properties.CloseCallback();
            }

            base.Close();
        }

        public override void OnBackClick() {

            // Goes through Close so the close callback also runs on back.
            Close();
        }

        private bool SetStatsInfo(ActorDataModel oldHero, ActorDataModel currentActorDataModel) 
        {        
            // The attack label follows the new hero's attack type: physical or, for any other
            // type, magic.
            attackLabel.text = currentActorDataModel.AttackType == EAttackType.Physical ? Localize.Text("characterManagement_dialog_stats_physical_attack") : Localize.Text("characterManagement_dialog_stats_magic_attack");
            oldHealthField.text = Localize.Number(oldHero.GetTotalStatValue(EActorStatType.Health));
            oldOffenseField.text = Localize.Number(oldHero.GetTotalStatValue(EActorStatType.Attack));
            oldDefenseField.text = Localize.Number(oldHero.GetTotalStatValue(EActorStatType.Defense));
            oldInitiativeField.text = Localize.Number(oldHero.GetTotalStatValue(EActorStatType.Initiative));
            currentHealthField.text = Localize.Number(currentActorDataModel.GetTotalStatValue(EActorStatType.Health));
            currentOffenseField.text = Localize.Number(currentActorDataModel.GetTotalStatValue(EActorStatType.Attack));
            currentDefenseField.text = Localize.Number(currentActorDataModel.GetTotalStatValue(EActorStatType.Defense));
            currentInitiativeField.text = Localize.Number(currentActorDataModel.GetTotalStatValue(EActorStatType.Initiative));
            // Differences are new minus old, e.g. health 120 before and 150 after gives 30.
            int healthDif = currentActorDataModel.GetTotalStatValue(EActorStatType.Health) -
                            oldHero.GetTotalStatValue(EActorStatType.Health);
            int offDif = currentActorDataModel.GetTotalStatValue(EActorStatType.Attack) -
                         oldHero.GetTotalStatValue(EActorStatType.Attack);
            int defDif = currentActorDataModel.GetTotalStatValue(EActorStatType.Defense) -
                         oldHero.GetTotalStatValue(EActorStatType.Defense);
            int initDif = currentActorDataModel.GetTotalStatValue(EActorStatType.Initiative) -
                         oldHero.GetTotalStatValue(EActorStatType.Initiative);
            // Zero and positive differences get a "+" and the positive colour, so no change shows
            // as "+0"; negative ones are formatted as they are, in the negative colour.
            bonusHealthField.text = healthDif >= 0 ? "+" + Localize.Number(healthDif) : Localize.Number(healthDif);
            bonusHealthField.color = healthDif >= 0 ? positiveColor : negativeColor;
            bonusOffenseField.text = offDif >= 0 ? "+" + Localize.Number(offDif) : Localize.Number(offDif);
            bonusOffenseField.color = offDif >= 0 ? positiveColor : negativeColor;
            bonusDefenseField.text = defDif >= 0 ? "+" + Localize.Number(defDif) : Localize.Number(defDif);
            bonusDefenseField.color = defDif >= 0 ? positiveColor : negativeColor;
            bonusInitiativeField.text = initDif >= 0 ? "+" + Localize.Number(initDif) : Localize.Number(initDif);
            bonusInitiativeField.color = initDif >= 0 ? positiveColor : negativeColor;
            // Only health decides: a fusion that raises attack but leaves health unchanged is
            // reported as unsuccessful.
            return healthDif > 0;
        }
    }
}
