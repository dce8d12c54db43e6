namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingGachaItem
    {    
        private int idField;
        
        private bool idFieldSpecified;
        
        private int requiredCurrencyIdField;
        
        private bool requiredCurrencyIdFieldSpecified;
        
        private int requiredAmountField;
        
        private bool requiredAmountFieldSpecified;
        
        private bool alwaysVisibleField;
        
        private bool alwaysVisibleFieldSpecified;
        
        private int lootGachaIdField;
        
        private bool lootGachaIdFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified
        {
            get
            {
                return this.idFieldSpecified;
            }
            set
            {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int requiredCurrencyId
        {
            get
            {
                return this.requiredCurrencyIdField;
            }
            set
            {
                this.requiredCurrencyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requiredCurrencyIdSpecified
        {
            get
            {
                return this.requiredCurrencyIdFieldSpecified;
            }
            set
            {
                this.requiredCurrencyIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int requiredAmount
        {
            get
            {
                return this.requiredAmountField;
            }
            set
            {
                this.requiredAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requiredAmountSpecified
        {
            get
            {
                return this.requiredAmountFieldSpecified;
            }
            set
            {
                this.requiredAmountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool alwaysVisible
        {
            get
            {
                return this.alwaysVisibleField;
            }
            set
            {
                this.alwaysVisibleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool alwaysVisibleSpecified
        {
            get
            {
                return this.alwaysVisibleFieldSpecified;
            }
            set
            {
                this.alwaysVisibleFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGachaId
        {
            get
            {
                return this.lootGachaIdField;
            }
            set
            {
                this.lootGachaIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaIdSpecified
        {
            get
            {
                return this.lootGachaIdFieldSpecified;
            }
            set
            {
                this.lootGachaIdFieldSpecified = value;
            }
        }
    }
}
