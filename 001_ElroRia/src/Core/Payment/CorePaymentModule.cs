using Core.Commons.Modularity;
using Core.Net;

namespace Core.Payment
{
	/// <summary>
	/// Provides the IPaymentService. Its network controller talks over the ISocketService of the
	/// network module, with the NetworkSettings set before Modularity resolves the modules.
	/// </summary>
	public class CorePaymentModule : PaymentPlatform, ICoreModule
	{
		public const string Version = "1.0.0";

		public override void Initialize(IDependencyMapper mapper, object name)
		{
			_paymentService = new PaymentService();
			mapper.Map<IPaymentService>(_paymentService, name);
			mapper.Map<IPaymentServiceInternal>(_paymentService, name);
		}

		public override void ResolveModuleDependencies(IDependencyProvider provider, object name)
		{
			_networkController = new PaymentNetworkController(provider.Get<ISocketService>(), _networkSettings, _paymentService);
			_paymentService.SetNetworkController(_networkController);
		}

		public void Update()
		{
		}
	}
}
