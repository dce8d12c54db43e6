namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentRarity {
        
        private BalancingUpgradeEquipmentCost upgradeCostField;
        
        private EquipmentRarityType valueTypeField;
        
        private bool valueTypeFieldSpecified;
        
        public BalancingEquipmentRarity() {
            this.upgradeCostField = new BalancingUpgradeEquipmentCost();
        }
        
        public BalancingUpgradeEquipmentCost upgradeCost {
            get {
                return this.upgradeCostField;
            }
            set {
                this.upgradeCostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EquipmentRarityType valueType {
            get {
                return this.valueTypeField;
            }
            set {
                this.valueTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueTypeSpecified {
            get {
                return this.valueTypeFieldSpecified;
            }
            set {
                this.valueTypeFieldSpecified = value;
            }
        }
    }
}
