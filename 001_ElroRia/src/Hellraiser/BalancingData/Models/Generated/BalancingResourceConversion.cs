namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingResourceConversion {
        private string resourceField;
        private ResourceType resourceTypeField;
        private bool resourceTypeFieldSpecified;
        private int fromCurrencyIdField;
        private bool fromCurrencyIdFieldSpecified;
        private int toCurrencyIdField;
        private bool toCurrencyIdFieldSpecified;
        private float conversionField;
        private bool conversionFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string resource {
            get {
                return this.resourceField;
            }
            set {
                this.resourceField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ResourceType resourceType {
            get {
                return this.resourceTypeField;
            }
            set {
                this.resourceTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resourceTypeSpecified {
            get {
                return this.resourceTypeFieldSpecified;
            }
            set {
                this.resourceTypeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fromCurrencyId {
            get {
                return this.fromCurrencyIdField;
            }
            set {
                this.fromCurrencyIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fromCurrencyIdSpecified {
            get {
                return this.fromCurrencyIdFieldSpecified;
            }
            set {
                this.fromCurrencyIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toCurrencyId {
            get {
                return this.toCurrencyIdField;
            }
            set {
                this.toCurrencyIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toCurrencyIdSpecified {
            get {
                return this.toCurrencyIdFieldSpecified;
            }
            set {
                this.toCurrencyIdFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float conversion {
            get {
                return this.conversionField;
            }
            set {
                this.conversionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool conversionSpecified {
            get {
                return this.conversionFieldSpecified;
            }
            set {
                this.conversionFieldSpecified = value;
            }
        }
    }
}
