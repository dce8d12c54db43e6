namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingLootGachaContainer {
        
        private System.Collections.Generic.List<BalancingLootGachaContainerElement> lootGachaContainerElementField;
        
        private System.Collections.Generic.List<BalancingLootGachaCurrencyElement> lootGachaCurrencyElementField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private LootType lootTypeField;
        
        private bool lootTypeFieldSpecified;
        
        private int currencyIdField;
        
        private bool currencyIdFieldSpecified;
        
        public BalancingLootGachaContainer() {
            this.lootGachaCurrencyElementField = new System.Collections.Generic.List<BalancingLootGachaCurrencyElement>();
            this.lootGachaContainerElementField = new System.Collections.Generic.List<BalancingLootGachaContainerElement>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LootGachaContainerElement")]
        public System.Collections.Generic.List<BalancingLootGachaContainerElement> LootGachaContainerElement {
            get {
                return this.lootGachaContainerElementField;
            }
            set {
                this.lootGachaContainerElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LootGachaCurrencyElement")]
        public System.Collections.Generic.List<BalancingLootGachaCurrencyElement> LootGachaCurrencyElement {
            get {
                return this.lootGachaCurrencyElementField;
            }
            set {
                this.lootGachaCurrencyElementField = value;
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
        public LootType lootType {
            get {
                return this.lootTypeField;
            }
            set {
                this.lootTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootTypeSpecified {
            get {
                return this.lootTypeFieldSpecified;
            }
            set {
                this.lootTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencyIdSpecified {
            get {
                return this.currencyIdFieldSpecified;
            }
            set {
                this.currencyIdFieldSpecified = value;
            }
        }
    }
}
