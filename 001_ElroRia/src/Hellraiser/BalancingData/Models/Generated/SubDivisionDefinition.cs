namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SubDivisionDefinition {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int orderField;
        
        private bool orderFieldSpecified;
        
        private Divisions divisionNameField;
        
        private bool divisionNameFieldSpecified;
        
        private float topPlayersPercentField;
        
        private bool topPlayersPercentFieldSpecified;
        
        private int calculationDelaySField;
        
        private bool calculationDelaySFieldSpecified;
        
        private int minELOField;
        
        private bool minELOFieldSpecified;
        
        private float keptELOField;
        
        private bool keptELOFieldSpecified;
        
        private int rewardOrderField;
        
        private bool rewardOrderFieldSpecified;
        
        private int chestLootGachaIdField;
        
        private int currencyLootHCField;
        
        private bool currencyLootHCFieldSpecified;
        
        private SpecialCalculusType specialCalculusField;
        
        public SubDivisionDefinition() {
            this.specialCalculusField = SpecialCalculusType.None;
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
        public int order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool orderSpecified {
            get {
                return this.orderFieldSpecified;
            }
            set {
                this.orderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public Divisions divisionName {
            get {
                return this.divisionNameField;
            }
            set {
                this.divisionNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool divisionNameSpecified {
            get {
                return this.divisionNameFieldSpecified;
            }
            set {
                this.divisionNameFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float topPlayersPercent {
            get {
                return this.topPlayersPercentField;
            }
            set {
                this.topPlayersPercentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool topPlayersPercentSpecified {
            get {
                return this.topPlayersPercentFieldSpecified;
            }
            set {
                this.topPlayersPercentFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int calculationDelayS {
            get {
                return this.calculationDelaySField;
            }
            set {
                this.calculationDelaySField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool calculationDelaySSpecified {
            get {
                return this.calculationDelaySFieldSpecified;
            }
            set {
                this.calculationDelaySFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minELO {
            get {
                return this.minELOField;
            }
            set {
                this.minELOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minELOSpecified {
            get {
                return this.minELOFieldSpecified;
            }
            set {
                this.minELOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float keptELO {
            get {
                return this.keptELOField;
            }
            set {
                this.keptELOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool keptELOSpecified {
            get {
                return this.keptELOFieldSpecified;
            }
            set {
                this.keptELOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rewardOrder {
            get {
                return this.rewardOrderField;
            }
            set {
                this.rewardOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rewardOrderSpecified {
            get {
                return this.rewardOrderFieldSpecified;
            }
            set {
                this.rewardOrderFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chestLootGachaId {
            get {
                return this.chestLootGachaIdField;
            }
            set {
                this.chestLootGachaIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyLootHC {
            get {
                return this.currencyLootHCField;
            }
            set {
                this.currencyLootHCField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencyLootHCSpecified {
            get {
                return this.currencyLootHCFieldSpecified;
            }
            set {
                this.currencyLootHCFieldSpecified = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(SpecialCalculusType.None)]
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SpecialCalculusType specialCalculus {
            get {
                return this.specialCalculusField;
            }
            set {
                this.specialCalculusField = value;
            }
        }
    }
}
