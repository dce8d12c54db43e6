namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingActorFamilyCurrency
    {    
        private FactionType factionIDField;
        
        private bool factionIDFieldSpecified;
        
        private int currencyIDField;
        
        private bool currencyIDFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FactionType factionID
        {
            get
            {
                return this.factionIDField;
            }
            set
            {
                this.factionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool factionIDSpecified
        {
            get
            {
                return this.factionIDFieldSpecified;
            }
            set
            {
                this.factionIDFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyID
        {
            get
            {
                return this.currencyIDField;
            }
            set
            {
                this.currencyIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencyIDSpecified
        {
            get
            {
                return this.currencyIDFieldSpecified;
            }
            set
            {
                this.currencyIDFieldSpecified = value;
            }
        }
    }
}
