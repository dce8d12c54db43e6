namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class RankingRewardsMaster1Definition {
        private int rankFromField;
        private bool rankFromFieldSpecified;
        private int rankToField;
        private bool rankToFieldSpecified;
        private int fromHCField;
        private bool fromHCFieldSpecified;
        private int toHCField;
        private bool toHCFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rankFrom {
            get {
                return this.rankFromField;
            }
            set {
                this.rankFromField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankFromSpecified {
            get {
                return this.rankFromFieldSpecified;
            }
            set {
                this.rankFromFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rankTo {
            get {
                return this.rankToField;
            }
            set {
                this.rankToField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rankToSpecified {
            get {
                return this.rankToFieldSpecified;
            }
            set {
                this.rankToFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fromHC {
            get {
                return this.fromHCField;
            }
            set {
                this.fromHCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fromHCSpecified {
            get {
                return this.fromHCFieldSpecified;
            }
            set {
                this.fromHCFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int toHC {
            get {
                return this.toHCField;
            }
            set {
                this.toHCField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toHCSpecified {
            get {
                return this.toHCFieldSpecified;
            }
            set {
                this.toHCFieldSpecified = value;
            }
        }
    }
}
