namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingUpgradeEquipmentCost {
        
        private float baseModifierField;
        
        private bool baseModifierFieldSpecified;
        
        private float inflationPerLevelField;
        
        private bool inflationPerLevelFieldSpecified;
        
        private float costExponentField;
        
        private bool costExponentFieldSpecified;
        
        private float inflationPerStarLevelField;
        
        private bool inflationPerStarLevelFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float baseModifier {
            get {
                return this.baseModifierField;
            }
            set {
                this.baseModifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseModifierSpecified {
            get {
                return this.baseModifierFieldSpecified;
            }
            set {
                this.baseModifierFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float inflationPerLevel {
            get {
                return this.inflationPerLevelField;
            }
            set {
                this.inflationPerLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inflationPerLevelSpecified {
            get {
                return this.inflationPerLevelFieldSpecified;
            }
            set {
                this.inflationPerLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float costExponent {
            get {
                return this.costExponentField;
            }
            set {
                this.costExponentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool costExponentSpecified {
            get {
                return this.costExponentFieldSpecified;
            }
            set {
                this.costExponentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float inflationPerStarLevel {
            get {
                return this.inflationPerStarLevelField;
            }
            set {
                this.inflationPerStarLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inflationPerStarLevelSpecified {
            get {
                return this.inflationPerStarLevelFieldSpecified;
            }
            set {
                this.inflationPerStarLevelFieldSpecified = value;
            }
        }
    }
}
