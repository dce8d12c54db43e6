/*
 * Holds a skill selection for an actor slot, plus Behavior Designer wrappers to store one
 * selection or a list of them as tree variables. Validity rests on actorType alone. A selection
 * converts to a TriggerSkillVO.
 */
using System;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Controllers;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Serializable]
    public class SharedSelectedSkillVO : SharedVariable<SelectedSkillVO>
    {
        public static implicit operator SharedSelectedSkillVO(SelectedSkillVO value) { return new SharedSelectedSkillVO { mValue = value }; }
    }

    [Serializable]
    public class SharedListSelectedSkillVO : SharedVariable<List<SelectedSkillVO>>
    {
        public static implicit operator SharedListSelectedSkillVO(List<SelectedSkillVO> value)
        { return new SharedListSelectedSkillVO { mValue = value }; }
    }

    [Serializable]
    public class SelectedSkillVO
	{
		#region Members
		public EActorType actorType;
		public EActionType actionType;
		public ESkillAssignment skillAssignment;
        public int slotID;
        /// <summary>
        /// Created empty by the constructor and cleared by Invalidate.
        /// </summary>
        public List<int> forcedTargets;
        #endregion Members

        #region Constructors
        public SelectedSkillVO()
		{
			actorType = EActorType.None;
			actionType = EActionType.Standard;
			skillAssignment = ESkillAssignment.NormalAttack;
            slotID = 0;
            forcedTargets = new List<int>();
		}
        #endregion

        #region API
        /// <summary>
        /// Only actorType is checked, so any slot or skill counts as valid once the actor type is
        /// set.
        /// </summary>
        public bool IsValid()
        {
            return actorType != EActorType.None;
        }

        /// <summary>
        /// Invalidates the selected skill. IsValid will return False.
        /// </summary>
        public void Invalidate()
        {
            // slotID, actionType and skillAssignment are kept, so they still hold the last choice
            // after invalidation.
            actorType = EActorType.None;
            forcedTargets.Clear();
        }

        /// <summary>
        /// Carries only slotID and skillAssignment; actorType, actionType and forcedTargets are not
        /// passed on.
        /// </summary>
        public TriggerSkillVO ToTriggerSkillVo()
        {
            return new TriggerSkillVO(slotID, skillAssignment);
        }
        #endregion
	}
}
