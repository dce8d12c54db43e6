namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingActorChaosMergeTimer
    {    
        private int starsField;
        
        private bool starsFieldSpecified;
        
        private int secondsField;
        
        private bool secondsFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars
        {
            get
            {
                return this.starsField;
            }
            set
            {
                this.starsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starsSpecified
        {
            get
            {
                return this.starsFieldSpecified;
            }
            set
            {
                this.starsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int seconds
        {
            get
            {
                return this.secondsField;
            }
            set
            {
                this.secondsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secondsSpecified
        {
            get
            {
                return this.secondsFieldSpecified;
            }
            set
            {
                this.secondsFieldSpecified = value;
            }
        }
    }
}
