/*
 * Takes the player's heroes in the order given by the chosen SortingMethod from BotPlayerModel,
 * converts the first teamSize of them to HeroInfoVO, writes them into selectedTeam, and succeeds
 * within OnStart.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Team/Select/Inventory"), TaskDescription("Select team based on a sorting rule")]
    public class SelectTeamFromInventory : BaseInjectableAction
    {
        [Inject] public BotPlayerModel BotPlayerModel { get; set; }

        public SharedHeroInfoVOList selectedTeam;
        public SharedInt currentIndex;
        public SharedInt teamSize;
        public BotPlayerModel.SharedEHeroesSortingMethods SortingMethod;
        private int index;

        public override void OnStart()
        {
            base.OnStart();

            // Cleared first so the result holds only this run's picks.
            selectedTeam.Value.Clear();

            Log(ELoggerLevel.LOG, "Sorting :: " + SortingMethod.Value);
            
            List<ActorDataModel> players = BotPlayerModel.GetHeroesSorted(SortingMethod.Value, -1, -1, -1);

            // Bounded by both counts, so an inventory smaller than teamSize yields a shorter team
            // instead of an error; 3 heroes with teamSize 5 gives a team of 3.
            for (int i = 0; i < players.Count && i < teamSize.Value; i++)
            {
                HeroInfoVO heroInfo = HeroInfoVO.From(players[i]);
                Log(ELoggerLevel.LOG, "Added :: " + heroInfo);
                selectedTeam.Value.Add(heroInfo);
            }

            currentStatus = TaskStatus.Success;
        }
    }
}
