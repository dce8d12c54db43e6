/*
 * Builds a test team from a single hero, the one at currentIndex in allCharacters, repeated
 * teamSize times; the count comes from teamSize, not a fixed five.
 */
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team/Select/HeroList"), TaskDescription("Select team with 5 equal heroes based on index of list and team size")]
	public class SelectTeam5SameFromHeroList : BaseInjectableAction 
	{
        public SharedHeroInfoVOList allCharacters;

		public SharedHeroInfoVOList currentTeamToTest;
		public SharedInt currentIndex;
		public SharedInt teamSize;

		public override void OnStart()
		{
		    base.OnStart();

            // An index at or past the end fails the task and leaves currentTeamToTest unchanged,
            // because the clear happens only after this check.
            if (currentIndex.Value >= allCharacters.Value.Count)
            {
                Log(ELoggerLevel.LOG, "Index out of range :: currentIndex = " + currentIndex.Value + " :: allCharacters.count = " + allCharacters.Value.Count);
                currentStatus = TaskStatus.Failure;
                return;
            }

            currentTeamToTest.Value.Clear();
		    HeroInfoVO heroVO = allCharacters.Value[currentIndex.Value].Value;
		    // With currentIndex 2 and teamSize 5, the third hero in the list is added five times.
		    for (int i = 0; i < teamSize.Value; i++)
		    {
		        currentTeamToTest.Value.Add(heroVO);
            }
		    Log(ELoggerLevel.LOG, "Added :: " + heroVO);

		    currentStatus = TaskStatus.Success;
		}
	}
}
