namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAllianceRole {
        
        private System.Collections.Generic.List<BalancingPermission> permissionsField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private int hierarchyIdField;
        
        private bool hierarchyIdFieldSpecified;
        
        private bool canBeClientAlteredField;
        
        private bool canBeClientAlteredFieldSpecified;
        
        public BalancingAllianceRole() {
            this.permissionsField = new System.Collections.Generic.List<BalancingPermission>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("permissions")]
        public System.Collections.Generic.List<BalancingPermission> permissions {
            get {
                return this.permissionsField;
            }
            set {
                this.permissionsField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int hierarchyId {
            get {
                return this.hierarchyIdField;
            }
            set {
                this.hierarchyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hierarchyIdSpecified {
            get {
                return this.hierarchyIdFieldSpecified;
            }
            set {
                this.hierarchyIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool canBeClientAltered {
            get {
                return this.canBeClientAlteredField;
            }
            set {
                this.canBeClientAlteredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool canBeClientAlteredSpecified {
            get {
                return this.canBeClientAlteredFieldSpecified;
            }
            set {
                this.canBeClientAlteredFieldSpecified = value;
            }
        }
    }
}
