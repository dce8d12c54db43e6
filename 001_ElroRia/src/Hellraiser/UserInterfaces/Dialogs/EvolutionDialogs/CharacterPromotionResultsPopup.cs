/*
 * Shows the outcome of a character promotion: icons for the old, material and evolved characters,
 * and a stat table. Initialize sets the header and an OK button that closes the popup, and builds
 * the three icons. It then hands the old and evolved models to SetStatsInfo. SetStatsInfo fills
 * three columns for health, attack, defense and initiative: the old values, the new values, and
 * the signed difference, colored by sign. The material character appears only as an icon and plays
 * no part in the stats.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using DataProviders = ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Common.Factories;
using static Core.Localization.Localize;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.EvolutionDialogs
{
    public class CharacterPromotionResultsPopup : AViewController<CharacterPromotionResultsPopupVO>
    {
        /// <summary>
        /// The old* fields show the character's total stats before promotion, the current* fields
        /// after it, and the bonus* fields the difference between them.
        /// </summary>
        [SerializeField]
        private Text oldHealthField;
        
        [SerializeField]
        private Text oldOffenseField;
        
        [SerializeField]
        private Text oldDefenseField;
        
        [SerializeField]
        private Text oldInitiativeField;

        [SerializeField]
        private Text currentHealthField;
        
        [SerializeField]
        private Text currentOffenseField;
        
        [SerializeField]
        private Text currentDefenseField;
        
        [SerializeField]
        private Text currentInitiativeField;
        
        [SerializeField]
        private Text bonusHealthField;
        
        [SerializeField]
        private Text bonusOffenseField;
        
        [SerializeField]
        private Text bonusDefenseField;
        
        [SerializeField]
        private Text bonusInitiativeField;


        /// <summary>
        /// Used only for a strictly positive difference. A difference of zero gets negativeColor.
        /// </summary>
        [SerializeField]
        private Color positiveColor;
        
        [SerializeField]
        private Color negativeColor;
        
        [SerializeField]
        private Transform oldCharacter;
        
        [SerializeField]
        private Transform materailCharacter;
        
        [SerializeField]
        private Transform evolvedCharacter;

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            
            // The header title is passed as a key string as it is, while the button label goes
            // through Text.
            GetWidgetInstance<Common.HeaderWidget>().Initialize("fusionSystem_fusionResultDialog_title_header", null, null, null);
            var okButton = GetButtonByContainerName("ContinueButton");
            okButton.text = Text("basic_dialog_ok");
            okButton.onClick.AddListener(Close);
            
            // The IconFactory is fetched from DataProviders.Things for each icon. Each icon goes
            // under its serialized parent transform, with null as the last argument.
            DataProviders.Things.Get<IconFactory>().CreateCharacterIcon(Properties.OldActorDataModel, oldCharacter.rectTransform(), null);
            DataProviders.Things.Get<IconFactory>().CreateCharacterIcon(Properties.MaterialActorDataModel, materailCharacter.rectTransform(), null);
            DataProviders.Things.Get<IconFactory>().CreateCharacterIcon(Properties.EvolvedActorDataModel, evolvedCharacter.rectTransform(), null);
            
            // Stats compare only the old and evolved models. The material model is not passed on.
            SetStatsInfo(Properties.OldActorDataModel, Properties.EvolvedActorDataModel);
        }

        private void SetStatsInfo(ActorDataModel oldHero, ActorDataModel currentActorDataModel)
        {
            oldHealthField.text = oldHero.GetTotalStatValue(EActorStatType.Health).ToString();
            oldOffenseField.text = oldHero.GetTotalStatValue(EActorStatType.Attack).ToString();
            oldDefenseField.text = oldHero.GetTotalStatValue(EActorStatType.Defense).ToString();
            oldInitiativeField.text = oldHero.GetTotalStatValue(EActorStatType.Initiative).ToString();

            currentHealthField.text = currentActorDataModel.GetTotalStatValue(EActorStatType.Health).ToString();
            currentOffenseField.text = currentActorDataModel.GetTotalStatValue(EActorStatType.Attack).ToString();
            currentDefenseField.text = currentActorDataModel.GetTotalStatValue(EActorStatType.Defense).ToString();
            currentInitiativeField.text = currentActorDataModel.GetTotalStatValue(EActorStatType.Initiative).ToString();

            // Each stat is queried again here rather than reused from above, and the difference is
            // the new value minus the old one. For example, health of 1200 before and 1500 after
            // gives 300.
            var healthDiff = currentActorDataModel.GetTotalStatValue(EActorStatType.Health) - oldHero.GetTotalStatValue(EActorStatType.Health);
            var attackDiff = currentActorDataModel.GetTotalStatValue(EActorStatType.Attack) - oldHero.GetTotalStatValue(EActorStatType.Attack);
            var defenseDiff = currentActorDataModel.GetTotalStatValue(EActorStatType.Defense) - oldHero.GetTotalStatValue(EActorStatType.Defense);
            var initiativeDiff = currentActorDataModel.GetTotalStatValue(EActorStatType.Initiative) - oldHero.GetTotalStatValue(EActorStatType.Initiative);
            
            // A positive difference gets a "+" prefix, so 300 shows as "+300". A negative
            // difference keeps the minus sign from ToString, so -5 shows as "-5". Zero shows as
            // "0" and is colored like a loss.
            bonusHealthField.text = healthDiff > 0 ? $"+{healthDiff}" : healthDiff.ToString();
            bonusHealthField.color = healthDiff > 0 ? positiveColor : negativeColor;
            
            bonusOffenseField.text = attackDiff > 0 ? $"+{attackDiff}" : attackDiff.ToString();
            bonusOffenseField.color = attackDiff > 0 ? positiveColor : negativeColor;
            
            bonusDefenseField.text = defenseDiff > 0 ? $"+{defenseDiff}" : defenseDiff.ToString();
            bonusDefenseField.color = defenseDiff > 0 ? positiveColor : negativeColor;
            
            bonusInitiativeField.text = initiativeDiff > 0 ? $"+{initiativeDiff}" : initiativeDiff.ToString();
            bonusInitiativeField.color = initiativeDiff > 0 ? positiveColor : negativeColor;
        }
    }
}
