namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingEvolutionMaterial {
        private ActorClassType classTypeField;
        private bool classTypeFieldSpecified;
        private int evolutionMaterialActorIdField;
        private bool evolutionMaterialActorIdFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ActorClassType classType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool classTypeSpecified {
            get {
                return this.classTypeFieldSpecified;
            }
            set {
                this.classTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int evolutionMaterialActorId {
            get {
                return this.evolutionMaterialActorIdField;
            }
            set {
                this.evolutionMaterialActorIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool evolutionMaterialActorIdSpecified {
            get {
                return this.evolutionMaterialActorIdFieldSpecified;
            }
            set {
                this.evolutionMaterialActorIdFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEvolution {
        private System.Collections.Generic.List<BalancingEvolutionMaterial> evolutionMaterialField;
        private int starsField;
        private bool starsFieldSpecified;
        private int costFamilyCurrencyField;
        private bool costFamilyCurrencyFieldSpecified;

        public BalancingEvolution() {
            this.evolutionMaterialField = new System.Collections.Generic.List<BalancingEvolutionMaterial>();
        }

        [System.Xml.Serialization.XmlElementAttribute("EvolutionMaterial")]
        public System.Collections.Generic.List<BalancingEvolutionMaterial> EvolutionMaterial {
            get {
                return this.evolutionMaterialField;
            }
            set {
                this.evolutionMaterialField = value;
            }
        }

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
        public int costFamilyCurrency {
            get {
                return this.costFamilyCurrencyField;
            }
            set {
                this.costFamilyCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool costFamilyCurrencySpecified {
            get {
                return this.costFamilyCurrencyFieldSpecified;
            }
            set {
                this.costFamilyCurrencyFieldSpecified = value;
            }
        }
    }
}
