namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingGeneral {
        private BalancingConstants constantsField;

        public BalancingGeneral() {
            this.constantsField = new BalancingConstants();
        }

        public BalancingConstants Constants {
            get {
                return this.constantsField;
            }
            set {
                this.constantsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingConstants {
        private BalancingIntConstant standardAttackTimeField;
        private BalancingIntConstant globalCooldownField;
        private BalancingIntConstant frontRowAttackChancePercentField;
        private BalancingIntConstant initialGlobalCooldownField;
        private BalancingIntConstant timeBetweenWavesField;
        private BalancingIntConstant selectionSkillChancePercentField;
        private BalancingCostConstant relicRemoveCost_1StarField;
        private BalancingCostConstant relicRemoveCost_2StarField;
        private BalancingCostConstant relicRemoveCost_3StarField;
        private BalancingCostConstant relicRemoveCost_4StarField;
        private BalancingCostConstant relicRemoveCost_5StarField;
        private BalancingCostConstant relicRemoveCost_6StarField;
        private BalancingIntConstant additionalActorSellingPriceSoftCurrencyPerLevelField;
        private BalancingFloatConstant equipmentHCAbilityMultiplierField;
        private BalancingFloatConstant performanceTrackingSendDelayField;
        private BalancingIntConstant upgradePercentLevelBonusMultiplierField;
        private BalancingIntConstant upgradePercentBonusSameFamilyField;
        private BalancingIntConstant upgradeInstantBasePercentField;
        private BalancingIntConstant upgradeInstantHigherRankBonusPercentField;
        private BalancingIntConstant upgradeInstantReductionPercentField;
        private BalancingIntConstant upgradeInstantMinPercentField;
        private BalancingIntConstant skillPointReassignCostField;
        private BalancingIntConstant recommendedAllianceAmountField;
        private BalancingIntConstant allianceIconCountField;
        private BalancingCostConstant createAllianceCostField;
        private BalancingIntConstant allianceChatMinMessageLengthField;
        private BalancingIntConstant allianceChatMaxMessageLengthField;

        public BalancingConstants() {
            this.recommendedAllianceAmountField = new BalancingIntConstant();
            this.allianceIconCountField = new BalancingIntConstant();
            this.createAllianceCostField = new BalancingCostConstant();
            this.allianceChatMinMessageLengthField = new BalancingIntConstant();
            this.allianceChatMaxMessageLengthField = new BalancingIntConstant();
            this.skillPointReassignCostField = new BalancingIntConstant();
            this.upgradeInstantMinPercentField = new BalancingIntConstant();
            this.upgradeInstantReductionPercentField = new BalancingIntConstant();
            this.upgradeInstantHigherRankBonusPercentField = new BalancingIntConstant();
            this.upgradeInstantBasePercentField = new BalancingIntConstant();
            this.upgradePercentBonusSameFamilyField = new BalancingIntConstant();
            this.upgradePercentLevelBonusMultiplierField = new BalancingIntConstant();
            this.performanceTrackingSendDelayField = new BalancingFloatConstant();
            this.equipmentHCAbilityMultiplierField = new BalancingFloatConstant();
            this.additionalActorSellingPriceSoftCurrencyPerLevelField = new BalancingIntConstant();
            this.relicRemoveCost_6StarField = new BalancingCostConstant();
            this.relicRemoveCost_5StarField = new BalancingCostConstant();
            this.relicRemoveCost_4StarField = new BalancingCostConstant();
            this.relicRemoveCost_3StarField = new BalancingCostConstant();
            this.relicRemoveCost_2StarField = new BalancingCostConstant();
            this.relicRemoveCost_1StarField = new BalancingCostConstant();
            this.selectionSkillChancePercentField = new BalancingIntConstant();
            this.timeBetweenWavesField = new BalancingIntConstant();
            this.initialGlobalCooldownField = new BalancingIntConstant();
            this.frontRowAttackChancePercentField = new BalancingIntConstant();
            this.globalCooldownField = new BalancingIntConstant();
            this.standardAttackTimeField = new BalancingIntConstant();
        }

        public BalancingIntConstant StandardAttackTime {
            get {
                return this.standardAttackTimeField;
            }
            set {
                this.standardAttackTimeField = value;
            }
        }

        public BalancingIntConstant GlobalCooldown {
            get {
                return this.globalCooldownField;
            }
            set {
                this.globalCooldownField = value;
            }
        }

        public BalancingIntConstant FrontRowAttackChancePercent {
            get {
                return this.frontRowAttackChancePercentField;
            }
            set {
                this.frontRowAttackChancePercentField = value;
            }
        }

        public BalancingIntConstant InitialGlobalCooldown {
            get {
                return this.initialGlobalCooldownField;
            }
            set {
                this.initialGlobalCooldownField = value;
            }
        }

        public BalancingIntConstant TimeBetweenWaves {
            get {
                return this.timeBetweenWavesField;
            }
            set {
                this.timeBetweenWavesField = value;
            }
        }

        public BalancingIntConstant SelectionSkillChancePercent {
            get {
                return this.selectionSkillChancePercentField;
            }
            set {
                this.selectionSkillChancePercentField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_1Star {
            get {
                return this.relicRemoveCost_1StarField;
            }
            set {
                this.relicRemoveCost_1StarField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_2Star {
            get {
                return this.relicRemoveCost_2StarField;
            }
            set {
                this.relicRemoveCost_2StarField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_3Star {
            get {
                return this.relicRemoveCost_3StarField;
            }
            set {
                this.relicRemoveCost_3StarField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_4Star {
            get {
                return this.relicRemoveCost_4StarField;
            }
            set {
                this.relicRemoveCost_4StarField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_5Star {
            get {
                return this.relicRemoveCost_5StarField;
            }
            set {
                this.relicRemoveCost_5StarField = value;
            }
        }

        public BalancingCostConstant RelicRemoveCost_6Star {
            get {
                return this.relicRemoveCost_6StarField;
            }
            set {
                this.relicRemoveCost_6StarField = value;
            }
        }

        public BalancingIntConstant AdditionalActorSellingPriceSoftCurrencyPerLevel {
            get {
                return this.additionalActorSellingPriceSoftCurrencyPerLevelField;
            }
            set {
                this.additionalActorSellingPriceSoftCurrencyPerLevelField = value;
            }
        }

        public BalancingFloatConstant EquipmentHCAbilityMultiplier {
            get {
                return this.equipmentHCAbilityMultiplierField;
            }
            set {
                this.equipmentHCAbilityMultiplierField = value;
            }
        }

        public BalancingFloatConstant PerformanceTrackingSendDelay {
            get {
                return this.performanceTrackingSendDelayField;
            }
            set {
                this.performanceTrackingSendDelayField = value;
            }
        }

        public BalancingIntConstant upgradePercentLevelBonusMultiplier {
            get {
                return this.upgradePercentLevelBonusMultiplierField;
            }
            set {
                this.upgradePercentLevelBonusMultiplierField = value;
            }
        }

        public BalancingIntConstant upgradePercentBonusSameFamily {
            get {
                return this.upgradePercentBonusSameFamilyField;
            }
            set {
                this.upgradePercentBonusSameFamilyField = value;
            }
        }

        public BalancingIntConstant upgradeInstantBasePercent {
            get {
                return this.upgradeInstantBasePercentField;
            }
            set {
                this.upgradeInstantBasePercentField = value;
            }
        }

        public BalancingIntConstant upgradeInstantHigherRankBonusPercent {
            get {
                return this.upgradeInstantHigherRankBonusPercentField;
            }
            set {
                this.upgradeInstantHigherRankBonusPercentField = value;
            }
        }

        public BalancingIntConstant upgradeInstantReductionPercent {
            get {
                return this.upgradeInstantReductionPercentField;
            }
            set {
                this.upgradeInstantReductionPercentField = value;
            }
        }

        public BalancingIntConstant upgradeInstantMinPercent {
            get {
                return this.upgradeInstantMinPercentField;
            }
            set {
                this.upgradeInstantMinPercentField = value;
            }
        }

        public BalancingIntConstant skillPointReassignCost {
            get {
                return this.skillPointReassignCostField;
            }
            set {
                this.skillPointReassignCostField = value;
            }
        }

        public BalancingIntConstant RecommendedAllianceAmount {
            get {
                return this.recommendedAllianceAmountField;
            }
            set {
                this.recommendedAllianceAmountField = value;
            }
        }

        public BalancingIntConstant AllianceIconCount {
            get {
                return this.allianceIconCountField;
            }
            set {
                this.allianceIconCountField = value;
            }
        }

        public BalancingCostConstant CreateAllianceCost {
            get {
                return this.createAllianceCostField;
            }
            set {
                this.createAllianceCostField = value;
            }
        }

        public BalancingIntConstant AllianceChatMinMessageLength {
            get {
                return this.allianceChatMinMessageLengthField;
            }
            set {
                this.allianceChatMinMessageLengthField = value;
            }
        }

        public BalancingIntConstant AllianceChatMaxMessageLength {
            get {
                return this.allianceChatMaxMessageLengthField;
            }
            set {
                this.allianceChatMaxMessageLengthField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingIntConstant {
        private int valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFloatConstant {
        private float valueField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingCostConstant {
        private int currencyIdField;
        private int costField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
    }
}
