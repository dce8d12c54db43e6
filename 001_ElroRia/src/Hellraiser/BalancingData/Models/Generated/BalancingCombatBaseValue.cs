namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingCombatBaseValue
    {
        private string idField;
        
        private int statAt30Field;
        
        private bool statAt30FieldSpecified;
        
        private int statAt30p1Field;
        
        private bool statAt30p1FieldSpecified;
        
        private int statAt40Field;

        private bool statAt40FieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statAt30
        {
            get
            {
                return this.statAt30Field;
            }
            set
            {
                this.statAt30Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statAt30Specified
        {
            get
            {
                return this.statAt30FieldSpecified;
            }
            set
            {
                this.statAt30FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statAt30p1
        {
            get
            {
                return this.statAt30p1Field;
            }
            set
            {
                this.statAt30p1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statAt30p1Specified
        {
            get
            {
                return this.statAt30p1FieldSpecified;
            }
            set
            {
                this.statAt30p1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int statAt40
        {
            get
            {
                return this.statAt40Field;
            }
            set
            {
                this.statAt40Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool statAt40Specified
        {
            get
            {
                return this.statAt40FieldSpecified;
            }
            set
            {
                this.statAt40FieldSpecified = value;
            }
        }
    }
}
