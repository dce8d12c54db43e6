/*
 * Replaces the contents of the shared team list with the heroes configured on this task, in their
 * order, and succeeds at once; an empty heroes list leaves the team empty.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team/Create"), TaskDescription("Creates a team list")]
	public class CreateTeamList : BaseInjectableAction 
	{
	    public SharedHeroInfoVOList team;
		
		public List<SharedHeroInfoVO> heroes;

		public override void OnStart()
		{
		    base.OnStart();

		    team.Value.Clear();
		    for (int i = 0; i < heroes.Count; i++)
		    {
		        team.Value.Add(heroes[i]);
		        Log(ELoggerLevel.LOG, "Added :: " + heroes[i]);
            }

		    currentStatus = TaskStatus.Success;
		}
	}
}
