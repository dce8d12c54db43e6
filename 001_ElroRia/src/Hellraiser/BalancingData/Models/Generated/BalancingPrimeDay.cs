namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingPrimeDayReward {
        private int lootGachaField;
        private bool lootGachaFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGacha {
            get {
                return this.lootGachaField;
            }
            set {
                this.lootGachaField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaSpecified {
            get {
                return this.lootGachaFieldSpecified;
            }
            set {
                this.lootGachaFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingPrimeDay {
        private System.Collections.Generic.List<BalancingPrimeDayReward> rewardField;
        private int idField;
        private bool idFieldSpecified;
        private string groupNameField;
        private int minLevelField;
        private bool minLevelFieldSpecified;
        private int maxLevelField;
        private bool maxLevelFieldSpecified;
        private int isPayuserField;
        private bool isPayuserFieldSpecified;
        private int lifetimeSpendMinField;
        private bool lifetimeSpendMinFieldSpecified;
        private int lifetimeSpendMaxField;
        private bool lifetimeSpendMaxFieldSpecified;
        private int hcAmountForRewardField;
        private bool hcAmountForRewardFieldSpecified;
        private int buyLimitField;
        private bool buyLimitFieldSpecified;
        private int shownPercentBonusField;
        private bool shownPercentBonusFieldSpecified;
        private int currencyValueUsDollarField;
        private bool currencyValueUsDollarFieldSpecified;
        private int assetIdField;
        private bool assetIdFieldSpecified;

        public BalancingPrimeDay() {
            this.rewardField = new System.Collections.Generic.List<BalancingPrimeDayReward>();
        }

        [System.Xml.Serialization.XmlElementAttribute("reward")]
        public System.Collections.Generic.List<BalancingPrimeDayReward> reward {
            get {
                return this.rewardField;
            }
            set {
                this.rewardField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string groupName {
            get {
                return this.groupNameField;
            }
            set {
                this.groupNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minLevel {
            get {
                return this.minLevelField;
            }
            set {
                this.minLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minLevelSpecified {
            get {
                return this.minLevelFieldSpecified;
            }
            set {
                this.minLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLevel {
            get {
                return this.maxLevelField;
            }
            set {
                this.maxLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLevelSpecified {
            get {
                return this.maxLevelFieldSpecified;
            }
            set {
                this.maxLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int isPayuser {
            get {
                return this.isPayuserField;
            }
            set {
                this.isPayuserField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isPayuserSpecified {
            get {
                return this.isPayuserFieldSpecified;
            }
            set {
                this.isPayuserFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lifetimeSpendMin {
            get {
                return this.lifetimeSpendMinField;
            }
            set {
                this.lifetimeSpendMinField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lifetimeSpendMinSpecified {
            get {
                return this.lifetimeSpendMinFieldSpecified;
            }
            set {
                this.lifetimeSpendMinFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lifetimeSpendMax {
            get {
                return this.lifetimeSpendMaxField;
            }
            set {
                this.lifetimeSpendMaxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lifetimeSpendMaxSpecified {
            get {
                return this.lifetimeSpendMaxFieldSpecified;
            }
            set {
                this.lifetimeSpendMaxFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hcAmountForReward {
            get {
                return this.hcAmountForRewardField;
            }
            set {
                this.hcAmountForRewardField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hcAmountForRewardSpecified {
            get {
                return this.hcAmountForRewardFieldSpecified;
            }
            set {
                this.hcAmountForRewardFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int buyLimit {
            get {
                return this.buyLimitField;
            }
            set {
                this.buyLimitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool buyLimitSpecified {
            get {
                return this.buyLimitFieldSpecified;
            }
            set {
                this.buyLimitFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int shownPercentBonus {
            get {
                return this.shownPercentBonusField;
            }
            set {
                this.shownPercentBonusField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shownPercentBonusSpecified {
            get {
                return this.shownPercentBonusFieldSpecified;
            }
            set {
                this.shownPercentBonusFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyValueUsDollar {
            get {
                return this.currencyValueUsDollarField;
            }
            set {
                this.currencyValueUsDollarField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencyValueUsDollarSpecified {
            get {
                return this.currencyValueUsDollarFieldSpecified;
            }
            set {
                this.currencyValueUsDollarFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int assetId {
            get {
                return this.assetIdField;
            }
            set {
                this.assetIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool assetIdSpecified {
            get {
                return this.assetIdFieldSpecified;
            }
            set {
                this.assetIdFieldSpecified = value;
            }
        }
    }
}
