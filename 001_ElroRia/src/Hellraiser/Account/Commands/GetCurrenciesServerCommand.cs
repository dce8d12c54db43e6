/*
 * Fetches the account's currencies and loads them into CashModel. CreateRequest sends an empty
 * GetCurrencies request. Execute writes Msg.currencies into CashModel when the error is zero.
 * Otherwise it only logs the error under the Net tag and leaves the model as it was.
 */
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Net.Generated;
using GetCurrencies = ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Account.Commands
{
	public class GetCurrenciesServerSignal : ServerClientSignal{}
	
	class GetCurrenciesServerCommand : ProtoNetCommand<GetCurrencies.Response>
	{
		#region Injects
		[Inject]
		public CashModel CashModel { get; set; }
		#endregion
		
		public override void Execute()
		{
			switch (Msg.error)
			{
			// The literal 0 converts implicitly to the error enum, so this case matches the enum's
			// zero-valued member.
			case 0: 
				CashModel.Set(Msg.currencies, false);
				break;
			default:
				LoggerUtil.LogError(LoggerTags.Net, "Error occurs in GetCurrenciesCommand: " + Msg.error);
				break;
			}
		}
		#region Message Helper
		public static ISendProtoNetMessageVO CreateRequest()
		{
			var request = new GetCurrencies.Request();
			return new SendProtoNetMessageVO(Net.Generated.Commands.GetCurrencies, request);
		}
		#endregion
	}
}
