namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingActorTranscendenceRequirement
    {    
        private int levelField;
        
        private bool levelFieldSpecified;
        
        private int overpowerRequirementField;
        
        private bool overpowerRequirementFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int level
        {
            get
            {
                return this.levelField;
            }
            set
            {
                this.levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified
        {
            get
            {
                return this.levelFieldSpecified;
            }
            set
            {
                this.levelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int overpowerRequirement
        {
            get
            {
                return this.overpowerRequirementField;
            }
            set
            {
                this.overpowerRequirementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool overpowerRequirementSpecified
        {
            get
            {
                return this.overpowerRequirementFieldSpecified;
            }
            set
            {
                this.overpowerRequirementFieldSpecified = value;
            }
        }
    }
}
