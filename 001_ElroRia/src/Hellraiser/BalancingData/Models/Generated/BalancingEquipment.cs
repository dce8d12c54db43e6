namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingEquipment
    {    
        private System.Collections.Generic.List<BalancingComplexEquipmentStat> complexStatField;
        
        private System.Collections.Generic.List<BalancingComplexEquipmentStatValue> complexStatValueField;
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityChances> equipmentAbilityChancesField;
        
        private System.Collections.Generic.List<BalancingEquipmentBaseAbility> equipmentAbilitiesField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int starsField;
        
        private bool starsFieldSpecified;
        
        private bool legacyField;
        
        private bool legacyFieldSpecified;
        
        private SlotType slotTypeField;
        
        private bool slotTypeFieldSpecified;
        
        private string collectorsIdField;
        
        private EquipmentRarityType rarityField;
        
        private bool rarityFieldSpecified;

        public BalancingEquipment()
        {
            this.equipmentAbilitiesField = new System.Collections.Generic.List<BalancingEquipmentBaseAbility>();
            this.equipmentAbilityChancesField = new System.Collections.Generic.List<BalancingEquipmentAbilityChances>();
            this.complexStatValueField = new System.Collections.Generic.List<BalancingComplexEquipmentStatValue>();
            this.complexStatField = new System.Collections.Generic.List<BalancingComplexEquipmentStat>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complexStat")]
        public System.Collections.Generic.List<BalancingComplexEquipmentStat> complexStat
        {
            get
            {
                return this.complexStatField;
            }
            set
            {
                this.complexStatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complexStatValue")]
        public System.Collections.Generic.List<BalancingComplexEquipmentStatValue> complexStatValue
        {
            get
            {
                return this.complexStatValueField;
            }
            set
            {
                this.complexStatValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("EquipmentAbilityChances")]
        public System.Collections.Generic.List<BalancingEquipmentAbilityChances> EquipmentAbilityChances
        {
            get
            {
                return this.equipmentAbilityChancesField;
            }
            set
            {
                this.equipmentAbilityChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("equipmentAbilities")]
        public System.Collections.Generic.List<BalancingEquipmentBaseAbility> equipmentAbilities
        {
            get
            {
                return this.equipmentAbilitiesField;
            }
            set
            {
                this.equipmentAbilitiesField = value;
            }
        }
        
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
        public bool legacy
        {
            get
            {
                return this.legacyField;
            }
            set
            {
                this.legacyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool legacySpecified
        {
            get
            {
                return this.legacyFieldSpecified;
            }
            set
            {
                this.legacyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SlotType slotType
        {
            get
            {
                return this.slotTypeField;
            }
            set
            {
                this.slotTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slotTypeSpecified
        {
            get
            {
                return this.slotTypeFieldSpecified;
            }
            set
            {
                this.slotTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string collectorsId
        {
            get
            {
                return this.collectorsIdField;
            }
            set
            {
                this.collectorsIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public EquipmentRarityType rarity
        {
            get
            {
                return this.rarityField;
            }
            set
            {
                this.rarityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool raritySpecified
        {
            get
            {
                return this.rarityFieldSpecified;
            }
            set
            {
                this.rarityFieldSpecified = value;
            }
        }
    }
}
