/*
 * Sends the PvP combat result to the server and handles its reply. CreateRequest wraps the victory
 * flag in an EndPvpCombat request. Execute runs on the reply, logs any refusal with the numeric
 * error, and then reports the outcome through the end-of-combat callback.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Combat.EndPvpCombat;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.PvP.Net.Commands
{
	public class EndPvPCombatServerSignal : ServerClientSignal
	{
	}

	/// <summary>
	/// Handles the server's answer to the PvP result. As for PvE, the end-of-combat callback fires
	/// on both paths with the error code.
	/// </summary>
	internal class EndPvPCombatServerCommand : ProtoNetCommand<Response>
	{
		[Inject]
		public CombatModel CombatModel { get; set; }

		[Inject]
		public CombatCallbacks CombatCallbacks { get; set; }

		public override void Execute()
		{
			if (Msg.error != ErrorCodes.OK)
			{
				LoggerUtil.LogError(LoggerTags.Network, (int)Msg.error, $"{ToString()}: Server refused sent PvP combat result with error {Msg.error}({(int)Msg.error})!");
			}

			// The victory flag is read from CombatModel, not from the reply, so the model must
			// still hold this combat's outcome when the answer arrives.
			CombatCallbacks.EndCombatServerAnswerCallback.Dispatch(CombatModel.IsVictory, Msg.error);
		}

		public static ISendProtoNetMessageVO CreateRequest(bool isVictory)
		{
			Request request = new Request
			{
				victory = isVictory
			};
			return new SendProtoNetMessageVO(Hellraiser.Net.Generated.Commands.EndPvpCombat, request);
		}
	}
}
