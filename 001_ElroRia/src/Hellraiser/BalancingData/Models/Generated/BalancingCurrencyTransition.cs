namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingCurrencyTransition {
        private string currencyField;
        private float transitionField;
        private bool transitionFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public float transition {
            get {
                return this.transitionField;
            }
            set {
                this.transitionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool transitionSpecified {
            get {
                return this.transitionFieldSpecified;
            }
            set {
                this.transitionFieldSpecified = value;
            }
        }
    }
}
