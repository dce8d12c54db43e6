/*
 * Serializable hero data for bot behavior trees. HeroInfoVO captures a hero's id, stars, level and
 * fusion value, and the Shared wrappers let Behavior Designer variables hold one or a list of them
 * through implicit conversions. A ScriptableObject stores such a list as an asset, and
 * WaveFormationVO pairs a formation type with an array of heroes.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Combat.Enums;
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace ElroRia.Hellraiser.InfernalBot.VO
{
    [Serializable]
    public class SharedHeroInfoVOList : SharedVariable<List<SharedHeroInfoVO>>
    {
        public static implicit operator SharedHeroInfoVOList(List<SharedHeroInfoVO> value) { return new SharedHeroInfoVOList { mValue = value }; }
    }

    [Serializable]
    public class SharedHeroInfoVO : SharedVariable<HeroInfoVO>
    {
        public static implicit operator SharedHeroInfoVO(HeroInfoVO value) { return new SharedHeroInfoVO { mValue = value }; }
    }

    [Serializable]
    public class HeroInfoVO
    {
        public String HeroID;
        public int StarRating;
        public int Level;
        public int FusionPoints;

        public override string ToString()
        {
			return "HeroId = " + this.HeroID + " :: StarRating = " + this.StarRating + " :: Level = " + this.Level + " :: FusionPoints = " + this.FusionPoints;
		}

		/// <summary>
		/// FusionPoints is taken from the UPGRADE level, the same value BotPlayerModel filters on
		/// as fusion.
		/// </summary>
		public static HeroInfoVO From(ActorDataModel pActorDataModel)
		{
			return new HeroInfoVO
			{
				HeroID = pActorDataModel.CollectorID,
				StarRating = pActorDataModel.Stars,
				Level = pActorDataModel.GetLevel(ELevelLikeThing.LEVEL),
				FusionPoints = pActorDataModel.GetLevel(ELevelLikeThing.UPGRADE)
			};
		}
    }

    public class HeroInfoVOScriptable : ScriptableObject
    {
        public List<SharedHeroInfoVO> Heroes;
    }

    [Serializable]
    public class WaveFormationVO
    {
        public EFormationType FormationType;
        public HeroInfoVO[] Actors;
    }
}
