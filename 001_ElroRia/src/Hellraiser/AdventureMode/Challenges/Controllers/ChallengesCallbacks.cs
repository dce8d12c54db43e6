/*
 * Shared set of delegates that combat code invokes and challenges subscribe to with += and -=.
 * Each field is null until something subscribes. HeroTookDamage passes actor type, life before,
 * damage and max life, in the order the subscribers read them.
 */
using System;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.AdventureMode.Challenges.Controllers
{
    public class ChallengesCallbacks
    {
        public Action<CombatModel> CombatEndedCallback;
        public Action<CombatModel> CombatStartedCallback;
        public Action<int> WaveStarted;
        public Action<int> WaveEnded;
        public Action<EActorType, float, float, float> HeroTookDamage;
        public Action<EActorType, ActorDataModel, Skill, ESkillAssignment> SkillUsed;
    }
}
