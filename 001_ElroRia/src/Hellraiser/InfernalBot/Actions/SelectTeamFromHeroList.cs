/*
 * Copies up to teamSize consecutive heroes from allCharacters, starting at currentIndex, into
 * currentTeamToTest, and always reports Success.
 */
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team/Select/HeroList"), TaskDescription("Select team based on index of list and team size")]
	public class SelectTeamFromHeroList : BaseInjectableAction 
	{
        public SharedHeroInfoVOList allCharacters;

		public SharedHeroInfoVOList currentTeamToTest;
		public SharedInt currentIndex;
		public SharedInt teamSize;

		public override void OnStart()
		{
		    base.OnStart();

		    currentTeamToTest.Value.Clear();
		    for (int i = 0; i < teamSize.Value; i++)
		    {
		        // Stops at the end of the list instead of wrapping: with 7 heroes, currentIndex 5
		        // and teamSize 5, only heroes 5 and 6 are added; a start past the end gives an
		        // empty team.
		        if (currentIndex.Value + i >= allCharacters.Value.Count)
		            break;

		        HeroInfoVO heroVO = allCharacters.Value[currentIndex.Value + i].Value;
		        currentTeamToTest.Value.Add(heroVO);
		        Log(ELoggerLevel.LOG, "Added :: " + heroVO);
            }

		    currentStatus = TaskStatus.Success;
		}
	}
}
