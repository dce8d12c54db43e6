using System;
using System.Xml.Serialization;

namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum ActorClassType {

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

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum ActorCategoryType {
		
		/// <remarks/>
		normal,
		
		/// <remarks/>
		infernal,
		
		/// <remarks/>
		spiritSkull,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum AttackType {

		/// <remarks/>
		physical,

		/// <remarks/>
		magical,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum AutoSkillType {
		
		/// <remarks/>
		revive,
		
		/// <remarks/>
		heal,
		
		/// <remarks/>
		buff,
		
		/// <remarks/>
		attack,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum Divisions {
		
		/// <remarks/>
		Master,
		
		/// <remarks/>
		Diamond,
		
		/// <remarks/>
		Platinum,
		
		/// <remarks/>
		Gold,
		
		/// <remarks/>
		Silver,
		
		/// <remarks/>
		Bronze,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum EquipmentFormulaType {

		/// <remarks/>
		primary,

		/// <remarks/>
		secondary,

		/// <remarks/>
		secondaryNegative,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum EquipmentRarityType {

		/// <remarks/>
		common,

		/// <remarks/>
		uncommon,

		/// <remarks/>
		rare,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum EquipmentStatType {

		/// <remarks/>
		absolute,

		/// <remarks/>
		percentage,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum FactionType {
		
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
	public enum LootType {
		
		/// <remarks/>
		actor,
		
		/// <remarks/>
		currency,
		
		/// <remarks/>
		equipment,

		/// <remarks/>
		adventureModeEnergy,
		
		/// <remarks/>
		playerXp,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum PermissionType {
		
		/// <remarks/>
		AcceptInvites,
		
		/// <remarks/>
		DeclineInvites,
		
		/// <remarks/>
		ModifyAllianceInfo,
		
		/// <remarks/>
		KickMember,
		
		/// <remarks/>
		ModifyMemberRole,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum ResourceType {
		
		/// <remarks/>
		adventureModeEnergy,
		
		/// <remarks/>
		currency,
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum SlotType {

		/// <remarks/>
		attack,

		/// <remarks/>
		defense,

		/// <remarks/>
		health,

		/// <remarks/>
		advance,

		/// <remarks/>
		escalate,

		/// <remarks/>
		maintain,

		/// <remarks/>
		alltype,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum SpecialCalculusType {
		
		/// <remarks/>
		masterOne,
		
		/// <remarks/>
		None,
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
	public enum StatType {
		
		/// <remarks/>
		Attack,
		
		/// <remarks/>
		Defense,
		
		/// <remarks/>
		PreyChance,
		
		/// <remarks/>
		CriticalChance,
		
		/// <remarks/>
		RetaliationChance,
		
		/// <remarks/>
		LifeSteal,
		
		/// <remarks/>
		CriticalDamage,
		
		/// <remarks/>
		Initiative,	

		/// <remarks/>
		MaxHealth,	

		/// <remarks/>
		BlockChance,	
		
		/// <remarks/>
		PhysicalDamageTaken,
		
		/// <remarks/>
		MagicalDamageTaken,
		
		/// <remarks/>
		ImmuneToDebuffChance,
		
		/// <remarks/>
		ReflectDamage,
		
		/// <remarks/>
		AoEArmor,
		
		/// <remarks/>
		DefensePercent,
		
		/// <remarks/>
		HealthRecovery,
		
		/// <remarks/>
		PurifyDebuffsOnAutoChance,
		
		/// <remarks/>
		GainImmuneToDamageChance,
		
		/// <remarks/>
		TotalDamageTaken,
		
		/// <remarks/>
		AttackAndMaxHealth,
		
		/// <remarks/>
		AttackDamagePercent,
		
		/// <remarks/>
		ArcaneDamagePercent,
		
		/// <remarks/>
		TotalDamage,
		
		/// <remarks/>
		GainTauntChance,
		
		/// <remarks/>
		CooldownReduction,
		
		/// <remarks/>
		ReviveChance,
		
		/// <remarks/>
		AttackAndDefense,
		
		/// <remarks/>
		CounterAttackDamage,	

		/// <remarks/>
		BruteDamagePercent,
		
		/// <remarks/>
		BlockAmountPercent,
		
		/// <remarks/>
		PreyDamagePercent,
		
		/// <remarks/>
		SkillResetChance,
		
		/// <remarks/>
		InteractiveSkillTotalDamage,
		
		/// <remarks/>
		DefenseAndMaxHealth,

		/// <remarks/>
		ApplyDoTChance,

		/// <remarks/>
		ApplyBlindChance,

		/// <remarks/>
		ApplyFreezeChance,

		/// <remarks/>
		ApplyStunChance,

		/// <remarks/>
		PurgeTargetsBuffsChance,

		/// <remarks/>
		ApplyFatalWoundChance,

		/// <remarks/>
		PenetrationChance,

		/// <remarks/>
		PhysicalDamage,

		/// <remarks/>
		PreyDamage,

		/// <remarks/>
		MagicalDamage,

		/// <remarks/>
		SilenceChance,

		/// <remarks/>
		AoEDamageTaken,

		/// <remarks/>
		GainImmuneToAllDamage,

		/// <remarks/>
		AlwaysCritHealthBelow,
	}
}
