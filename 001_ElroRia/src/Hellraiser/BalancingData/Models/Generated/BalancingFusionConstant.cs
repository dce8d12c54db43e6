namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionConstant {
        private int starsField;
        private bool starsFieldSpecified;
        private int upgradeProgressValueField;
        private bool upgradeProgressValueFieldSpecified;
        private int fcCostField;
        private bool fcCostFieldSpecified;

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
        public int upgradeProgressValue {
            get {
                return this.upgradeProgressValueField;
            }
            set {
                this.upgradeProgressValueField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upgradeProgressValueSpecified {
            get {
                return this.upgradeProgressValueFieldSpecified;
            }
            set {
                this.upgradeProgressValueFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fcCost {
            get {
                return this.fcCostField;
            }
            set {
                this.fcCostField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fcCostSpecified {
            get {
                return this.fcCostFieldSpecified;
            }
            set {
                this.fcCostFieldSpecified = value;
            }
        }
    }
}
