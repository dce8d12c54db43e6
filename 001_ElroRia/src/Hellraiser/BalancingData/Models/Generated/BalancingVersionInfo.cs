namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingVersionInfo {
        
        private BalancingVersion versionField;
        
        private BalancingDate dateField;

        public BalancingVersionInfo() {
            this.dateField = new BalancingDate();
            this.versionField = new BalancingVersion();
        }
        
        public BalancingVersion version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public BalancingDate date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingVersion {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentBaseAbility {
        
        private int abilitiyIdField;
        
        private bool abilitiyIdFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int abilitiyId {
            get {
                return this.abilitiyIdField;
            }
            set {
                this.abilitiyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool abilitiyIdSpecified {
            get {
                return this.abilitiyIdFieldSpecified;
            }
            set {
                this.abilitiyIdFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentAbilityChances {
        
        private int abilitiyIdField;
        
        private bool abilitiyIdFieldSpecified;
        
        private int chanceField;
        
        private bool chanceFieldSpecified;
        
        private float reductionField;
        
        private bool reductionFieldSpecified;
        
        private int maxDrawsField;
        
        private bool maxDrawsFieldSpecified;
        
        private bool guaranteedField;
        
        private bool guaranteedFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int abilitiyId {
            get {
                return this.abilitiyIdField;
            }
            set {
                this.abilitiyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool abilitiyIdSpecified {
            get {
                return this.abilitiyIdFieldSpecified;
            }
            set {
                this.abilitiyIdFieldSpecified = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float reduction {
            get {
                return this.reductionField;
            }
            set {
                this.reductionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool reductionSpecified {
            get {
                return this.reductionFieldSpecified;
            }
            set {
                this.reductionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxDraws {
            get {
                return this.maxDrawsField;
            }
            set {
                this.maxDrawsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxDrawsSpecified {
            get {
                return this.maxDrawsFieldSpecified;
            }
            set {
                this.maxDrawsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool guaranteedSpecified {
            get {
                return this.guaranteedFieldSpecified;
            }
            set {
                this.guaranteedFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingComplexEquipmentStatValue {
        
        private int statIndexField;
        
        private bool statIndexFieldSpecified;
        
        private float valueField;
        
        private bool valueFieldSpecified;
        
        private string keyField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statIndex {
            get {
                return this.statIndexField;
            }
            set {
                this.statIndexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statIndexSpecified {
            get {
                return this.statIndexFieldSpecified;
            }
            set {
                this.statIndexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valueSpecified {
            get {
                return this.valueFieldSpecified;
            }
            set {
                this.valueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingComplexEquipmentStat {
        
        private int indexField;
        
        private bool indexFieldSpecified;
        
        private string locaKeyField;
        
        private string skillIDField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexSpecified {
            get {
                return this.indexFieldSpecified;
            }
            set {
                this.indexFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string locaKey {
            get {
                return this.locaKeyField;
            }
            set {
                this.locaKeyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string skillID {
            get {
                return this.skillIDField;
            }
            set {
                this.skillIDField = value;
            }
        }
    }
}
