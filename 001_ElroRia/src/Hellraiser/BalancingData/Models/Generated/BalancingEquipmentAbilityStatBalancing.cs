namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEquipmentAbilityStatBalancing {
        
        private int starsField;
        
        private bool starsFieldSpecified;
        
        private float formulamod1Field;
        
        private bool formulamod1FieldSpecified;
        
        private float formulamod2Field;
        
        private bool formulamod2FieldSpecified;
        
        private float formulamod3Field;
        
        private bool formulamod3FieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars {
            get {
                return this.starsField;
            }
            set {
                this.starsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starsSpecified {
            get {
                return this.starsFieldSpecified;
            }
            set {
                this.starsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float formulamod1 {
            get {
                return this.formulamod1Field;
            }
            set {
                this.formulamod1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formulamod1Specified {
            get {
                return this.formulamod1FieldSpecified;
            }
            set {
                this.formulamod1FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float formulamod2 {
            get {
                return this.formulamod2Field;
            }
            set {
                this.formulamod2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formulamod2Specified {
            get {
                return this.formulamod2FieldSpecified;
            }
            set {
                this.formulamod2FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float formulamod3 {
            get {
                return this.formulamod3Field;
            }
            set {
                this.formulamod3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formulamod3Specified {
            get {
                return this.formulamod3FieldSpecified;
            }
            set {
                this.formulamod3FieldSpecified = value;
            }
        }
    }
}
