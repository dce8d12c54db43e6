using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.InfernalBot.VO;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	/// <summary>
	/// Setup for a battle that the server does not open (the Battle of Titans starts with no
	/// CombatVO): the player's active formation against one wave of the configuration's
	/// customized actors, actor i in slot i.
	/// </summary>
	[TaskCategory("Infernals/Combat/Setup")]
	[TaskDescription("Set up the combat from the configuration's customized actors")]
	public class SetupCustomizedCombat : BaseCombatAction
	{
		public EFormationType formationType;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			CombatVO combat = new CombatVO();
			combat.PlayerTeam = HeroesInventoryModel.GetCurrentActiveFormation().Clone(true);
			combat.WavesVO = new List<WaveVO>();
			WaveVO wave = new WaveVO(formationType);
			List<HeroInfoVO> actors = CombatModel.combatBehaviourConfiguration.customizedActors;
			for (int i = 0; actors != null && i < actors.Count; i++)
			{
				wave.Formation.AddHero(i, ActorsBalancingModel.GetBlueprint(actors[i]));
			}
			combat.WavesVO.Add(wave);
			CombatModel.SetNewCombatVO(combat);

			currentStatus = TaskStatus.Success;
		}
	}
}
