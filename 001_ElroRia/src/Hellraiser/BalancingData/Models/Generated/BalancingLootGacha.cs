namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    public class BalancingLootGachaElement {
        private int chanceField;
        private bool chanceFieldSpecified;
        private int containerIdField;
        private bool containerIdFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chance {
            get {
                return this.chanceField;
            }
            set {
                this.chanceField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanceSpecified {
            get {
                return this.chanceFieldSpecified;
            }
            set {
                this.chanceFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int containerId {
            get {
                return this.containerIdField;
            }
            set {
                this.containerIdField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool containerIdSpecified {
            get {
                return this.containerIdFieldSpecified;
            }
            set {
                this.containerIdFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingLootGacha {
        private System.Collections.Generic.List<BalancingLootGachaElement> lootGachaElementField;
        private int idField;
        private bool idFieldSpecified;

        public BalancingLootGacha() {
            this.lootGachaElementField = new System.Collections.Generic.List<BalancingLootGachaElement>();
        }

        [System.Xml.Serialization.XmlElementAttribute("LootGachaElement")]
        public System.Collections.Generic.List<BalancingLootGachaElement> LootGachaElement {
            get {
                return this.lootGachaElementField;
            }
            set {
                this.lootGachaElementField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
    }
}
