namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingActor
    {
        private System.Collections.Generic.List<BalancingCombatBaseValue> combatBaseValuesField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int starsField;
        
        private bool starsFieldSpecified;
        
        private FactionType factionTypeField;
        
        private bool factionTypeFieldSpecified;
        
        private AttackType attackTypeField;
        
        private bool attackTypeFieldSpecified;
        
        private int sellingPriceSoftCurrencyField;
        
        private bool sellingPriceSoftCurrencyFieldSpecified;
        
        private int initiativeField;
        
        private bool initiativeFieldSpecified;
        
        private string collectorsIdField;
        
        private ActorClassType classTypeField;
        
        private bool classTypeFieldSpecified;
        
        private int activeSkill1Field;
        
        private bool activeSkill1FieldSpecified;
        
        private int activeSkill2Field;
        
        private bool activeSkill2FieldSpecified;
        
        private int passiveSkillField;
        
        private bool passiveSkillFieldSpecified;
        
        private int evolutionActorIdField;
        
        private bool evolutionActorIdFieldSpecified;
        
        private ActorCategoryType categoryField;
        
        private bool categoryFieldSpecified;
        
        private bool notAvailableField;
        
        private bool notAvailableFieldSpecified;

        public BalancingActor()
        {
            this.combatBaseValuesField = new System.Collections.Generic.List<BalancingCombatBaseValue>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CombatBaseValues")]
        public System.Collections.Generic.List<BalancingCombatBaseValue> CombatBaseValues
        {
            get
            {
                return this.combatBaseValuesField;
            }
            set
            {
                this.combatBaseValuesField = value;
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
        public FactionType factionType
        {
            get
            {
                return this.factionTypeField;
            }
            set
            {
                this.factionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool factionTypeSpecified
        {
            get
            {
                return this.factionTypeFieldSpecified;
            }
            set
            {
                this.factionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public AttackType attackType
        {
            get
            {
                return this.attackTypeField;
            }
            set
            {
                this.attackTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attackTypeSpecified
        {
            get
            {
                return this.attackTypeFieldSpecified;
            }
            set
            {
                this.attackTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int sellingPriceSoftCurrency
        {
            get
            {
                return this.sellingPriceSoftCurrencyField;
            }
            set
            {
                this.sellingPriceSoftCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sellingPriceSoftCurrencySpecified
        {
            get
            {
                return this.sellingPriceSoftCurrencyFieldSpecified;
            }
            set
            {
                this.sellingPriceSoftCurrencyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int initiative
        {
            get
            {
                return this.initiativeField;
            }
            set
            {
                this.initiativeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool initiativeSpecified
        {
            get
            {
                return this.initiativeFieldSpecified;
            }
            set
            {
                this.initiativeFieldSpecified = value;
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
        public ActorClassType classType
        {
            get
            {
                return this.classTypeField;
            }
            set
            {
                this.classTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classTypeSpecified
        {
            get
            {
                return this.classTypeFieldSpecified;
            }
            set
            {
                this.classTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int activeSkill1
        {
            get
            {
                return this.activeSkill1Field;
            }
            set
            {
                this.activeSkill1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSkill1Specified
        {
            get
            {
                return this.activeSkill1FieldSpecified;
            }
            set
            {
                this.activeSkill1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int activeSkill2
        {
            get
            {
                return this.activeSkill2Field;
            }
            set
            {
                this.activeSkill2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool activeSkill2Specified
        {
            get
            {
                return this.activeSkill2FieldSpecified;
            }
            set
            {
                this.activeSkill2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int passiveSkill
        {
            get
            {
                return this.passiveSkillField;
            }
            set
            {
                this.passiveSkillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool passiveSkillSpecified
        {
            get
            {
                return this.passiveSkillFieldSpecified;
            }
            set
            {
                this.passiveSkillFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int evolutionActorId
        {
            get
            {
                return this.evolutionActorIdField;
            }
            set
            {
                this.evolutionActorIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool evolutionActorIdSpecified
        {
            get
            {
                return this.evolutionActorIdFieldSpecified;
            }
            set
            {
                this.evolutionActorIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActorCategoryType category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified
        {
            get
            {
                return this.categoryFieldSpecified;
            }
            set
            {
                this.categoryFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool notAvailable
        {
            get
            {
                return this.notAvailableField;
            }
            set
            {
                this.notAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notAvailableSpecified
        {
            get
            {
                return this.notAvailableFieldSpecified;
            }
            set
            {
                this.notAvailableFieldSpecified = value;
            }
        }
    }
}
