/*
 * Picks teamSize heroes at random from the player's inventory, converts each to a HeroInfoVO and
 * stores them in randomTeam. Picks are collected as ActorDataModel entries first, so the duplicate
 * check compares inventory objects; the conversion happens after the loop.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
	[TaskCategory("InfernalBot/Team/Select/Inventory"), TaskDescription("Select team randomly")]
    public class SelectRandomTeamFromInventory : BaseInjectableAction 
	{
        [Inject] public HeroesInventoryModel HeroesInventoryModel { get; set; }

        public SharedHeroInfoVOList randomTeam;
        public SharedInt teamSize;
        public SharedBool IsHacked;

		public override void OnStart()
		{
		    base.OnStart();

		    randomTeam.Value.Clear();
		    List<ActorDataModel> players = HeroesInventoryModel.GetHeroes();
		    List<ActorDataModel> selectedPlayers = new List<ActorDataModel>();
		    
		    int teamCount = 0;
		    int teamIndex = 0;
		    while (teamCount < teamSize.Value)
		    {
		        // Random.Range with int arguments excludes the maximum, so every index is valid as
		        // long as the inventory is not empty.
		        teamIndex = Random.Range(0, players.Count);
                ActorDataModel heroVO = players[teamIndex];

		        bool check = true;
		        // With IsHacked set, the same hero may be picked more than once; otherwise the
		        // loop needs at least teamSize owned heroes to finish.
		        if (!IsHacked.Value)
		        {
		            check = selectedPlayers.IndexOf(heroVO) < 0;
                }

   		        if (check)
		        {
		            selectedPlayers.Add(heroVO);
                    teamCount++;
		        }
		    }

		    for (int i = 0; i < selectedPlayers.Count; i++)
		    {
		        HeroInfoVO heroInfo = HeroInfoVO.From(selectedPlayers[i]);
                Log(ELoggerLevel.LOG, "Added :: " + heroInfo);
                randomTeam.Value.Add(heroInfo);
            }

		    currentStatus = TaskStatus.Success;
        }
	}
}
