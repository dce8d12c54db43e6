namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentAbilityUnlockChance {
        
        private int minLevelField;
        
        private bool minLevelFieldSpecified;
        
        private int maxLevelField;
        
        private bool maxLevelFieldSpecified;
        
        private int chanceField;
        
        private bool chanceFieldSpecified;
        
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
        public int chance {
            get {
                return this.chanceField;
            }
            set {
                this.chanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanceSpecified {
            get {
                return this.chanceFieldSpecified;
            }
            set {
                this.chanceFieldSpecified = value;
            }
        }
    }
}
