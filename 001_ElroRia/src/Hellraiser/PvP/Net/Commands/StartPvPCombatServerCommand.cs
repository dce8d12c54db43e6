/*
 * Turns the server's answer to a PvP attack request into a running combat, and builds that attack
 * request. On an error code it logs and reports the code through
 * PvPCallbacks.StartPvPCombatFailSignal, leaving the UI and combat state untouched. On success it
 * closes the top view and converts the server combat data into a CombatVO. It then swaps in the
 * player's current formation, stores everything in CombatModel and only after that dispatches
 * StartCombatSignal.
 */
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Helper;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.StartPvpCombat;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.SimpleLogger;
using strange.extensions.signal.impl;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	internal class StartPvPCombatServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public LevelTransitionModel LevelTransitionModel { get; set; }

		[Inject]
		public ActorsBalancingModel ActorBalancingModel { get; set; }

		[Inject]
		public HeroesInventoryModel HeroesInventoryModel { get; set; }

		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		[Inject]
		public StartCombatSignal StartCombatSignal { get; set; }

		[Inject]
		public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

		[Inject]
		public UIManager UiManager { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				string description = $"{ToString()}: Server doesn't let us start a PvP combat because of {Msg.error}({(int)Msg.error})!";
				LoggerUtil.LogError(LoggerTags.MESSAGE_PROCESSING | LoggerTags.NET, (int)Msg.error, $"{Msg.error} ({(int)Msg.error}): {description}");
				PvPCallbacks.StartPvPCombatFailSignal.Dispatch(Msg.error);
				return;
			}

			UiManager.TryToRemoveTopView();

			CombatVO combatVO = CombatHelper.Convert(Msg.combat, ActorBalancingModel, EquipmentBalancingModel);
			// The player team comes from the locally active formation, not from the server's
			// combat data.
			combatVO.PlayerTeam = HeroesInventoryModel.GetCurrentActiveFormation().Clone(true);

			// create combat info
			CombatModel.SetCombatInfo(ECombatMode.PVP, combatVO, Msg.combat.randomSeed, new UUID(Msg.combat.combatId));

			// start combat
			InitCombatConfigVO initCombatConfig = new InitCombatConfigVO(Msg.combat.randomSeed, new UUID(Msg.combat.combatId));
			// Dispatched after SetCombatInfo, so handlers of the start signal find CombatModel
			// already holding this combat's mode, data, seed and id. The same seed and combat id
			// go into both calls.
			StartCombatSignal.Dispatch(initCombatConfig);
		}

		public static ISendProtoNetMessageVO CreateRequest(UUID accoutId)
		{
			// Copies the account id's two halves into the generated wire UUID type that the
			// request field expects.
			Hellraiser.Net.Generated.UUID uuid = new Hellraiser.Net.Generated.UUID
			{
				mostSigBits = accoutId.MostSignifcantBits,
				leastSigBits = accoutId.LeastSignifcantBits
			};

			Request request = new Request
			{
				accountIdToAttack = uuid
			};
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.StartPvpCombat, request);
		}
	}
}
