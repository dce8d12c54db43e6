using System;
using System.Xml.Serialization;

#region BalancingData

namespace ElroRia.Hellraiser.BalancingData.Models.Editor.Generated {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum FormationType {

		/// <remarks/>
		balancedBack,

		/// <remarks/>
		balancedFront,

		/// <remarks/>
		fullBack,

		/// <remarks/>
		fullFront,
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum EnergySystemType {

		/// <remarks/>
		adventureMode,

		/// <remarks/>
		towerMode,

		/// <remarks/>
		pvpMode,
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum AdventureModeChallengeType {

		/// <remarks/>
		defeatAllEnemies,
		
		/// <remarks/>
		defeatStageFasterThanXTime,

		/// <remarks/>
		dontLoseMoreThanXHeroes,

		/// <remarks/>
		performXOneHitKills,
		
		/// <remarks/>
		clearXWavesWithoutTakingDamage,
		
		/// <remarks/>
		clearXWavesBeforeEnemiesDoAnyAction,
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum ServerFactionType {
		
		/// <remarks/>
		human,
		
		/// <remarks/>
		hellkind,
		
		/// <remarks/>
		vampire,
		
		/// <remarks/>
		nature,
		
		/// <remarks/>
		undead,
		
		/// <remarks/>
		corrupted,
		
		/// <remarks/>
		elementals,
	}    
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum ServerSlotType {

		/// <remarks/>
		offensive,

		/// <remarks/>
		defensive,

		/// <remarks/>
		magic,
		
		/// <remarks/>
		support,
		
		/// <remarks/>
		universal,
	}
}

#endregion
