using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.InfernalBot.VO;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	/// <summary>
	/// Setup for a battle that the server does not open (the Battle of Titans starts with no
	/// CombatVO, so the combat's start loads the bundles of the configuration's customized actors
	/// alone): the first heroesCount customized actors are the heroes' team, the others one enemy
	/// wave, each in its slots from 0.
	/// </summary>
	[TaskCategory("Infernals/Combat/Setup")]
	[TaskDescription("Set up the combat from the configuration's customized actors")]
	public class SetupCustomizedCombat : BaseCombatAction
	{
		public EFormationType formationType;
		public int heroesCount;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorsBalancingModel { get; set; }

		public override void OnStart()
		{
			base.OnStart();

			CombatVO combat = new CombatVO();
			combat.PlayerTeam = new FormationVO(formationType);
			combat.WavesVO = new List<WaveVO>();
			WaveVO wave = new WaveVO(formationType);
			List<HeroInfoVO> actors = CombatModel.combatBehaviourConfiguration.customizedActors;
			for (int i = 0; actors != null && i < actors.Count; i++)
			{
				FormationVO formation = i < heroesCount ? combat.PlayerTeam : wave.Formation;
				formation.AddHero(i < heroesCount ? i : i - heroesCount, ActorsBalancingModel.GetBlueprint(actors[i]));
			}
			combat.WavesVO.Add(wave);
			CombatModel.SetNewCombatVO(combat);

			currentStatus = TaskStatus.Success;
		}
	}
}
