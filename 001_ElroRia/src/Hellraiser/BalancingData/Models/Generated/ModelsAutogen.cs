namespace ElroRia.Hellraiser.BalancingData.Models.Generated
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
	public class Master1RewardsType {

		private System.Collections.Generic.List<RankingRewardsMaster1Definition> master1RewardField;

		public Master1RewardsType() {
			this.master1RewardField = new System.Collections.Generic.List<RankingRewardsMaster1Definition>();
		}

		[System.Xml.Serialization.XmlElementAttribute("Master1Reward")]
		public System.Collections.Generic.List<RankingRewardsMaster1Definition> Master1Reward {
			get {
				return this.master1RewardField;
			}
			set {
				this.master1RewardField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
	public class BalancingDivisions {
		
		private System.Collections.Generic.List<DivisionDefinition> divisionField;

		public BalancingDivisions() {
			this.divisionField = new System.Collections.Generic.List<DivisionDefinition>();
		}

		[System.Xml.Serialization.XmlElementAttribute("Division")]
		public System.Collections.Generic.List<DivisionDefinition> Division {
			get {
				return this.divisionField;
			}
			set {
				this.divisionField = value;
			}
		}
	}
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
	public class BalancingSubDivisions {
		
		private System.Collections.Generic.List<SubDivisionDefinition> subDivisionField;

		public BalancingSubDivisions() {
			this.subDivisionField = new System.Collections.Generic.List<SubDivisionDefinition>();
		}

		[System.Xml.Serialization.XmlElementAttribute("SubDivision")]
		public System.Collections.Generic.List<SubDivisionDefinition> SubDivision {
			get {
				return this.subDivisionField;
			}
			set {
				this.subDivisionField = value;
			}
		}
	}
}
