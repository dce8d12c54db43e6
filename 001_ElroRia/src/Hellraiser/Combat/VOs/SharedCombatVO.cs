/*
 * Behavior Designer shared-variable wrapper for CombatVO; an implicit conversion wraps a CombatVO
 * in a new instance.
 */
using System;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.Combat.VOs
{
	[Serializable]
	public class SharedCombatVO : SharedVariable<CombatVO>
	{
		public static implicit operator SharedCombatVO(CombatVO value)
		{ return new SharedCombatVO { mValue = value }; }
	}
}
