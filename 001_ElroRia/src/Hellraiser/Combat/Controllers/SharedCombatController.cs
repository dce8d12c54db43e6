using System;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.Combat.Controllers 
{
	[Serializable]
	public class SharedCombatController : SharedVariable<NewCombatController>
	{
		/// <summary>
		/// Lets a NewCombatController be assigned directly where Behavior Designer expects this
		/// shared variable.
		/// </summary>
		public static implicit operator SharedCombatController(NewCombatController value) { return new SharedCombatController { mValue = value }; }
	} // End of SharedCombatController Shared Variable
	
} // End of namespace
