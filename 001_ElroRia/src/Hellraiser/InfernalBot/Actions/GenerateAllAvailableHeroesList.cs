/*
 * Copies every hero from the HeroInfoVOScriptable asset under Resources into the shared
 * allCharacters list, stores the count in availableHeroesCount, and finishes within OnStart.
 */
using ElroRia.Hellraiser.InfernalBot.VO;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team"), TaskDescription("Generates a list of all heroes that are available (in the scriptable object)")]
	public class GenerateAllAvailableHeroesList : BaseInjectableAction 
	{
        public SharedHeroInfoVOList allCharacters;
        public SharedInt availableHeroesCount;

        public override void OnStart()
        {
            base.OnStart();

            currentStatus = TaskStatus.Running;
            // The asset is loaded on every run; the as cast yields null if the loaded object is
            // not a HeroInfoVOScriptable.
            HeroInfoVOScriptable heroList = Resources.Load("InfernalBot/HeroInfoVOScriptable") as HeroInfoVOScriptable;

            // Cleared first so that repeated runs do not append the heroes a second time.
            allCharacters.Value.Clear();
            for (int i = 0; i < heroList.Heroes.Count; i++)
            {
                allCharacters.Value.Add(heroList.Heroes[i]);
            }

            availableHeroesCount.Value = allCharacters.Value.Count;
            Log(ElroRia.Hellraiser.General.Enums.ELoggerLevel.LOG, "Found " + availableHeroesCount.Value + " heroes");

            currentStatus = TaskStatus.Success;
        }
    }
}
