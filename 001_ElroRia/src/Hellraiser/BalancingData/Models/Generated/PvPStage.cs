namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PvPStage {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int timeField;
        
        private bool timeFieldSpecified;
        
        private int lootGachaIDField;
        
        private bool lootGachaIDFieldSpecified;
        
        private int skipCostHCField;
        
        private bool skipCostHCFieldSpecified;
        
        private int chanceStartField;
        
        private bool chanceStartFieldSpecified;
        
        private int chanceEndField;
        
        private bool chanceEndFieldSpecified;
        
        private int expandSearchValueField;
        
        private bool expandSearchValueFieldSpecified;
        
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
        public int time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGachaID {
            get {
                return this.lootGachaIDField;
            }
            set {
                this.lootGachaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaIDSpecified {
            get {
                return this.lootGachaIDFieldSpecified;
            }
            set {
                this.lootGachaIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int skipCostHC {
            get {
                return this.skipCostHCField;
            }
            set {
                this.skipCostHCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool skipCostHCSpecified {
            get {
                return this.skipCostHCFieldSpecified;
            }
            set {
                this.skipCostHCFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chanceStart {
            get {
                return this.chanceStartField;
            }
            set {
                this.chanceStartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanceStartSpecified {
            get {
                return this.chanceStartFieldSpecified;
            }
            set {
                this.chanceStartFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chanceEnd {
            get {
                return this.chanceEndField;
            }
            set {
                this.chanceEndField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanceEndSpecified {
            get {
                return this.chanceEndFieldSpecified;
            }
            set {
                this.chanceEndFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int expandSearchValue {
            get {
                return this.expandSearchValueField;
            }
            set {
                this.expandSearchValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expandSearchValueSpecified {
            get {
                return this.expandSearchValueFieldSpecified;
            }
            set {
                this.expandSearchValueFieldSpecified = value;
            }
        }
    }
}
