/*
 * Behavior Designer SharedVariable wrappers, so that extra-attack and retaliation groups, singly
 * or as lists, can be stored as behaviour tree variables.
 */
using System;
using BehaviorDesigner.Runtime;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Combat.VOs
{
    [Serializable]
    public class SharedExtraAttackGroupVOList : SharedVariable<List<ExtraAttackGroupVO>>
    {
        /// <summary>
        /// Each implicit conversion builds a new wrapper around the given value. For lists, the
        /// wrapper holds the same list object, so later edits to that list show through it.
        /// </summary>
        public static implicit operator SharedExtraAttackGroupVOList(List<ExtraAttackGroupVO> value)
        { return new SharedExtraAttackGroupVOList { mValue = value }; }
    }

    [Serializable]
    public class SharedExtraAttackGroupVO : SharedVariable<ExtraAttackGroupVO>
    {
        public static implicit operator SharedExtraAttackGroupVO(ExtraAttackGroupVO value)
        { return new SharedExtraAttackGroupVO { mValue = value }; }
    }

    [Serializable]
    public class SharedRetaliationGroupVOList : SharedVariable<List<RetaliationGroupVO>>
    {
        public static implicit operator SharedRetaliationGroupVOList(List<RetaliationGroupVO> value)
        { return new SharedRetaliationGroupVOList { mValue = value }; }
    }

    [Serializable]
    public class SharedRetaliationGroupVO : SharedVariable<RetaliationGroupVO>
    {
        public static implicit operator SharedRetaliationGroupVO(RetaliationGroupVO value)
        { return new SharedRetaliationGroupVO { mValue = value }; }
    }
}
