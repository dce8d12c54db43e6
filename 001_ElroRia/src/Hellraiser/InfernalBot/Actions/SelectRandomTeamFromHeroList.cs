/*
 * Fills randomTeam with teamSize heroes drawn at random from allCharacters; unless IsHacked is
 * set, a pick is added only when randomTeam.Value.IndexOf finds no match for it.
 */
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team/Select/HeroList"), TaskDescription("Select team randomly")]
	public class SelectRandomTeamFromHeroList : BaseInjectableAction 
	{
		public SharedHeroInfoVOList allCharacters;

        public SharedHeroInfoVOList randomTeam;
        public SharedInt teamSize;
        public SharedBool IsHacked; 

		public override void OnStart()
		{
		    base.OnStart();

            randomTeam.Value.Clear();
		    
		    int teamCount = 0;
		    int teamIndex = 0;
		    // The loop exits only once teamSize picks have been accepted, so with IsHacked false,
		    // allCharacters must offer enough acceptable heroes.
		    while (teamCount < teamSize.Value)
		    {
		        // The integer overload excludes the upper bound: with 4 heroes it returns 0 to 3.
		        teamIndex = Random.Range(0, allCharacters.Value.Count);
                HeroInfoVO heroVO = allCharacters.Value[teamIndex].Value;

		        bool check = true;
		        if (!IsHacked.Value)
		        {
		            check = randomTeam.Value.IndexOf(heroVO) < 0;
                }

   		        if (check)
		        {
		            randomTeam.Value.Add(heroVO);
		            Log(ELoggerLevel.LOG, "Added :: " + heroVO);
                    teamCount++;
		        }
		    }

		    currentStatus = TaskStatus.Success;
        }
	}
}
