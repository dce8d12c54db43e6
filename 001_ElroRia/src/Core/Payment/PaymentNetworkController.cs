using System.Collections;
using System.Text;
using System.Text.Json;
using Core.Net;

namespace Core.Payment
{
	/// <summary>
	/// Talks payments with the game server over the socket service, with the command ids from the
	/// NetworkSettings. Requests and answers carry UTF-8 JSON: the package list answer is the array
	/// the PPL parser reads; a receipt goes out as {"productId", "receipt"} and comes back with
	/// "valid". A verified receipt is finished with FTA. It subscribes when the modules resolve, before the
	/// game's own receiver, and marks its answers handled so that they don't reach the game's.
	/// </summary>
	public class PaymentNetworkController : INetworkController
	{
		private readonly ISocketService _socketService;
		private readonly NetworkSettings _settings;
		private readonly IPaymentServiceInternal _paymentService;

		public PaymentNetworkController(ISocketService socketService, NetworkSettings settings, IPaymentServiceInternal paymentService)
		{
			_socketService = socketService;
			_settings = settings;
			_paymentService = paymentService;
			_socketService.OnMessageReceivedHandler += OnMessageReceived;
		}

		public void RequestPackageList()
		{
			_socketService.Send(new BinaryServerCommand(_settings.PPL, new byte[0]));
		}

		public void VerifyReceipt(string productIdentifier, string receipt)
		{
			_socketService.Send(new BinaryServerCommand(_settings.VPP, ReceiptPayload(productIdentifier, receipt)));
		}

		private void OnMessageReceived(BinaryServerCommand message)
		{
			if (message.CommandID == _settings.PPL)
			{
				message.Handled = true;
				_paymentService.OnPackageListReceived(_settings.CreatePPLParser().Parse(Encoding.UTF8.GetString(message.Payload)));
			}
			else if (message.CommandID == _settings.VPP)
			{
				message.Handled = true;
				Hashtable answer = (Hashtable)PaymentPackageListParser<GamePaymentPackage>.ToObject(JsonDocument.Parse(message.Payload).RootElement);
				string productIdentifier = answer["productId"] as string;
				bool valid = true.Equals(answer["valid"]);
				if (valid)
				{
					_socketService.Send(new BinaryServerCommand(_settings.FTA, ReceiptPayload(productIdentifier, answer["receipt"] as string)));
				}
				_paymentService.OnReceiptVerified(productIdentifier, valid);
			}
		}

		private static byte[] ReceiptPayload(string productIdentifier, string receipt)
		{
			return JsonSerializer.SerializeToUtf8Bytes(new { productId = productIdentifier, receipt = receipt });
		}

		public void Dispose()
		{
			_socketService.OnMessageReceivedHandler -= OnMessageReceived;
		}
	}
}
