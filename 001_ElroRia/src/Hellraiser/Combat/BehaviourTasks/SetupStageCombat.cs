using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.Factories;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Factories;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.BehaviourTasks
{
	/// <summary>
	/// Builds the battle the combat model holds: the stage of the configuration's StageVisualID, whose
	/// prefab has a "SpawnPoint" for the heroes and "Waypoints" with one point per wave; the player's
	/// team and each enemy wave spawned slot by slot as combat actors; the first wave made current.
	/// </summary>
	[TaskCategory("Infernals/Combat/Setup")]
	[TaskDescription("Create the stage and spawn the heroes and enemy waves")]
	public class SetupStageCombat : BaseCombatAction
	{
		private const float SLOT_SPACING = 1.5f;

		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public IStageFactory StageFactory { get; set; }

		[Inject]
		public ActorFactory ActorFactory { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		private int actorsToSpawn;

		public override void OnStart()
		{
			base.OnStart();
			actorsToSpawn = 0;
			CombatCallbacks.ActorSpawnedCallback.AddListener(OnActorSpawned);

			Transform stage = StageFactory.Create(CombatModel.combatBehaviourConfiguration.StageVisualID).transform;
			combatController.InitWaypoints(stage.Find("SpawnPoint"), stage.Find("Waypoints"));

			CombatVO combat = CombatModel.CombatVO;
			CombatModel.AddHeroes(CreateWave(combat.PlayerTeam, EActorType.Hero, CombatModel.HeroesSpawnPoint.position));
			for (int i = 0; i < combat.WavesVO.Count; i++)
			{
				CombatModel.AddEnemyWave(CreateWave(combat.WavesVO[i].Formation, EActorType.Enemy, CombatModel.CombatWaypoints[i].position));
			}
			CombatModel.SetWaveIndex(0);
		}

		private void OnActorSpawned(ActorController pActor)
		{
			actorsToSpawn--;
			if (actorsToSpawn == 0)
			{
				currentStatus = TaskStatus.Success;
			}
		}

		public override void OnEnd()
		{
			base.OnEnd();
			CombatCallbacks.ActorSpawnedCallback.RemoveListener(OnActorSpawned);
		}

		/// <summary>One slot per hero of the formation, its actor spawned in a row from pPosition.</summary>
		private CombatWave CreateWave(FormationVO pFormation, EActorType pActorType, Vector3 pPosition)
		{
			List<SlotVO> slots = new List<SlotVO>();
			for (int slotId = 0; slotId < pFormation.Heroes.Count; slotId++)
			{
				ActorDataModel hero = pFormation.Heroes[slotId];
				if (hero == null)
				{
					continue;
				}
				SlotTypeId slotTypeId = new SlotTypeId(slotId, pActorType);
				actorsToSpawn++;
				Actor actor = ActorFactory.CreateCombat(pPosition + new Vector3(0, 0, slotId * SLOT_SPACING), hero, slotTypeId);
				slots.Add(new SlotVO(slotTypeId, true, actor.ActorController));
			}
			return new CombatWave(pFormation.Type, pActorType, slots);
		}
	}
}
