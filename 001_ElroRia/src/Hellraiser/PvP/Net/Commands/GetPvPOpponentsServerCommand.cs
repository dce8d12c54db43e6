/*
 * Asks the server for PvP opponents and forwards the reply to the fighting-pit dialog.
 * CreateRequest sends a GetPvpOpponents request with no fields set. Execute runs on the reply,
 * parses any tier rewards with ParseRewardHelper and dispatches a single FightingPitDialogVO
 * through PvPCallbacks.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Pvp.GetPvpOpponents;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.Hellraiser.RewardSystem.VOs;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	public class GetPvPOpponentsServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Hands the opponent list, the tier state and the rewards of a tier just cleared to the
	/// fighting-pit dialog. Rewards stay null when the reply carries none.
	/// </summary>
	internal class GetPvPOpponentsServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public PvPCallbacks PvPCallbacks { get; set; }

		[Inject]
		public ParseRewardHelper ParseRewardHelper { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.MESSAGE_PROCESSING, $"{ToString()}: error {Msg.error}({(int)Msg.error}) occured!");
				// An error reply dispatches nothing, so listeners of UpdatePvPOpponentsSignal hear
				// nothing from it.
				return;
			}

			RewardViewVO rewards = null;
			if (Msg.tierRewards != null)
			{
				// Only the obtained products of the tier rewards are parsed; no other field of
				// tierRewards is read.
				rewards = ParseRewardHelper.Parse(Msg.tierRewards.obtainedProducts);
			}

			// The remaining reply fields go into the VO unchanged.
			PvPCallbacks.UpdatePvPOpponentsSignal.Dispatch(new FightingPitDialogVO(Msg.opponents, Msg.refreshCost, Msg.tierTimeLeftS, Msg.tierId, rewards, Msg.dailyTierTimeLeftS, Msg.pvpRanking));
		}

		public static ISendProtoNetMessageVO CreateRequest()
		{
			Request request = new Request();
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.GetPvpOpponents, request);
		}
	}
}
