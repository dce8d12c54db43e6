namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingFusionLevelBonus {
        private int minLevelField;
        private bool minLevelFieldSpecified;
        private int maxLevelField;
        private bool maxLevelFieldSpecified;
        private int amountField;
        private bool amountFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minLevel {
            get {
                return this.minLevelField;
            }
            set {
                this.minLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minLevelSpecified {
            get {
                return this.minLevelFieldSpecified;
            }
            set {
                this.minLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxLevel {
            get {
                return this.maxLevelField;
            }
            set {
                this.maxLevelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxLevelSpecified {
            get {
                return this.maxLevelFieldSpecified;
            }
            set {
                this.maxLevelFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
            }
        }
    }
}
