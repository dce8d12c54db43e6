/*
 * Base class for a payment platform whose subclasses do the setup through the abstract Initialize
 * and ResolveModuleDependencies. It holds the network settings, a network controller, a shop
 * listener GameObject and two payment services, and passes app pause events to whichever services
 * exist. UnInitialize removes the dependency mappings, and OnDestroy releases the objects.
 */
using System;
using Core.Commons.Modularity;
using UnityEngine;

namespace Core.Payment {
	
	public abstract class PaymentPlatform {
		protected PaymentPlatform() {
		}

		public void SetNetworkSettings(NetworkSettings networkSettings) {
			_networkSettings = networkSettings;
		}

		public abstract void Initialize(IDependencyMapper mapper, System.Object name);

		public abstract void ResolveModuleDependencies(IDependencyProvider provider, System.Object name);

		/// <summary>
		/// Removes only the two interface mappings stored under the given name; the services
		/// themselves are disposed in OnDestroy.
		/// </summary>
		public void UnInitialize(IDependencyUnmapper unmapper, System.Object name) {
			unmapper.Unmap<IPaymentService>(name);
			unmapper.Unmap<IPaymentServiceInternal>(name);
		}

		public void OnApplicationPause(bool pauseStatus) {
			if (_paymentService != null) {
				_paymentService.Pause(pauseStatus);
			}

			if (_paymentServiceFacebook != null) {
				_paymentServiceFacebook.Pause(pauseStatus);
			}
		}

		/// <summary>
		/// Services and controller are set to null after Dispose, so a repeated call skips them.
		/// </summary>
		public void OnDestroy() {
			if (_paymentService != null) {
				_paymentService.Dispose();
				_paymentService = null;
			}

			if (_paymentServiceFacebook != null) {
				_paymentServiceFacebook.Dispose();
				_paymentServiceFacebook = null;
			}

			if (_networkController != null) {
				_networkController.Dispose();
				_networkController = null;
			}

			if (_shopListener != null) {
				GameObject.Destroy(_shopListener);
			}
		}

		protected GameObject _shopListener;
		protected INetworkController _networkController;
		protected NetworkSettings _networkSettings;
		protected PaymentService _paymentService;
		protected PaymentServiceFacebook _paymentServiceFacebook;
	}
}
