namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentAbilityStat {
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityStatBalancing> balancingField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private EquipmentStatType valueTypeField;
        
        private bool valueTypeFieldSpecified;
        
        private StatType statField;
        
        private bool statFieldSpecified;
        
        private EquipmentFormulaType valueFormulaField;
        
        private bool valueFormulaFieldSpecified;
        
        public BalancingEquipmentAbilityStat() {
            this.balancingField = new System.Collections.Generic.List<BalancingEquipmentAbilityStatBalancing>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("balancing")]
        public System.Collections.Generic.List<BalancingEquipmentAbilityStatBalancing> balancing {
            get {
                return this.balancingField;
            }
            set {
                this.balancingField = value;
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
        public EquipmentStatType valueType {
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public StatType stat {
            get {
                return this.statField;
            }
            set {
                this.statField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statSpecified {
            get {
                return this.statFieldSpecified;
            }
            set {
                this.statFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EquipmentFormulaType valueFormula {
            get {
                return this.valueFormulaField;
            }
            set {
                this.valueFormulaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueFormulaSpecified {
            get {
                return this.valueFormulaFieldSpecified;
            }
            set {
                this.valueFormulaFieldSpecified = value;
            }
        }
    }
}
