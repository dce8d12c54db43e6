namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusion {
        private int starsField;
        private System.Collections.Generic.List<BalancingFusionSacrifice> fusionSacrificeField;

        public BalancingFusion() {
            this.fusionSacrificeField = new System.Collections.Generic.List<BalancingFusionSacrifice>();
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars {
            get {
                return this.starsField;
            }
            set {
                this.starsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FusionSacrifice")]
        public System.Collections.Generic.List<BalancingFusionSacrifice> FusionSacrifice {
            get {
                return this.fusionSacrificeField;
            }
            set {
                this.fusionSacrificeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionSacrifice {
        private int starsField;
        private float successChanceField;
        private int bonusChanceField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars {
            get {
                return this.starsField;
            }
            set {
                this.starsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float successChance {
            get {
                return this.successChanceField;
            }
            set {
                this.successChanceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int bonusChance {
            get {
                return this.bonusChanceField;
            }
            set {
                this.bonusChanceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionBonuses {
        private BalancingFusionBonus fusionBonusField;

        public BalancingFusionBonuses() {
            this.fusionBonusField = new BalancingFusionBonus();
        }

        public BalancingFusionBonus FusionBonus {
            get {
                return this.fusionBonusField;
            }
            set {
                this.fusionBonusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionBonus {
        private System.Collections.Generic.List<BalancingFusionPointBonus> fusionPointBonusField;
        private System.Collections.Generic.List<BalancingFusionLevelBonus> fusionLevelBonusField;

        public BalancingFusionBonus() {
            this.fusionLevelBonusField = new System.Collections.Generic.List<BalancingFusionLevelBonus>();
            this.fusionPointBonusField = new System.Collections.Generic.List<BalancingFusionPointBonus>();
        }

        [System.Xml.Serialization.XmlElementAttribute("FusionPointBonus")]
        public System.Collections.Generic.List<BalancingFusionPointBonus> FusionPointBonus {
            get {
                return this.fusionPointBonusField;
            }
            set {
                this.fusionPointBonusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("FusionLevelBonus")]
        public System.Collections.Generic.List<BalancingFusionLevelBonus> FusionLevelBonus {
            get {
                return this.fusionLevelBonusField;
            }
            set {
                this.fusionLevelBonusField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionPointBonus {
        private int pointsField;
        private int amountField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int points {
            get {
                return this.pointsField;
            }
            set {
                this.pointsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
    }
}
