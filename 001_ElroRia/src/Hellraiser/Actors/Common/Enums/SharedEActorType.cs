/*
 * Wraps EActorType as a Behavior Designer shared variable, with an implicit conversion from a
 * plain enum value.
 */
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	[System.Serializable]
	public class SharedEActorType : SharedVariable<EActorType>
	{
		public static implicit operator SharedEActorType(EActorType value) { return new SharedEActorType { mValue = value }; }
	}
}
