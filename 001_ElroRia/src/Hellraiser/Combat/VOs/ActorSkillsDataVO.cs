/*
 * Serializable record pairing a slot index and actor type with a skill assignment; a new instance
 * points at slot 0, no actor type and the normal attack.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
	[Serializable]
	public class ActorSkillsDataVO
	{
		public int slotID;
		public EActorType actorType;
		public ESkillAssignment skillAssignment;

		public ActorSkillsDataVO()
		{
			slotID = 0;
			actorType = EActorType.None;
			skillAssignment = ESkillAssignment.NormalAttack;
		}
	}
}
