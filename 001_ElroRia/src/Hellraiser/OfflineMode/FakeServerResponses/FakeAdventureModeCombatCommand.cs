using System.Linq;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Net.Generated.Combat.StartAdventureModeCombat;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;
using ElroRia.RockyCore.MessageHandling.Signals;

namespace ElroRia.Hellraiser.OfflineMode.FakeServerResponses
{
	public class FakeAdventureModeCombatSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Opens an adventure mode combat: one wave of the stage's enemies as the client holds them, at
	/// level 1. The seed follows from the requested difficulty, world and stage, so a stage plays
	/// out alike each time it is started offline.
	/// </summary>
	public class FakeAdventureModeCombatCommand : FakeStartCombatCommand
	{
		[Inject]
		public AdventureModeModel AdventureModeModel { get; set; }

		protected override Response CreateFakeResponse()
		{
			Response response = base.CreateFakeResponse();
			CombatEnemy[] enemies = AdventureModeModel.GetStageVO(new StageAddress((EAdventureMapDifficulty)RequestData.difficulty, RequestData.worldId, RequestData.stageId)).EnemyVOs.Select(enemy => new CombatEnemy { definitionId = enemy.DefinitionID, level = 1 }).ToArray();
			response.combat.waves.Add(new EnemyFormation { formationType = FormationType.balancedFront, enemy1 = enemies.ElementAtOrDefault(0), enemy2 = enemies.ElementAtOrDefault(1), enemy3 = enemies.ElementAtOrDefault(2), enemy4 = enemies.ElementAtOrDefault(3), enemy5 = enemies.ElementAtOrDefault(4) });
			return response;
		}

		protected override int CreateRandomSeed()
		{
			return (RequestData.difficulty * 1000 + RequestData.worldId) * 1000 + RequestData.stageId;
		}
	}
}
