namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingEquipmentSlotLockCost
    {    
        private System.Collections.Generic.List<BalancingSlotLockCost> costField;
        
        private int starsField;
        
        private bool starsFieldSpecified;

        public BalancingEquipmentSlotLockCost()
        {
            this.costField = new System.Collections.Generic.List<BalancingSlotLockCost>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cost")]
        public System.Collections.Generic.List<BalancingSlotLockCost> cost
        {
            get
            {
                return this.costField;
            }
            set
            {
                this.costField = value;
            }
        }
        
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
    }
}
