/*
 * Registers through a Facebook Gameroom connection in stages. Each stage adds a pair of listeners
 * and removes both when either one fires. On entry it requests Facebook authentication, and any
 * auth failure falls back to RegisterUserState. Auth success saves a generated, Facebook-flagged
 * account and sends a Facebook register request. Register success logs in with the same generated
 * credentials. If a player already exists for the Facebook account, an overlay offers to override
 * it or keep the current account; either choice sends the override command and then reinitialises
 * the game. Other register failures, and failed overrides, fall back to default registration.
 * OnExit removes all six listeners.
 */
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Account.Helpers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AccountRestoreDialog;
using ElroRia.RockyCore.AccountHandling.VOs;


namespace ElroRia.RockyCore.MessageHandling {
	internal class RegisterWithFacebookGameroomState : AConnectionState {

		/// <summary>
		/// Set on auth success and read again on register success, so the login uses the same email
		/// and password that were registered.
		/// </summary>
		private AccountDataGenerator generatedAccountData;

		public RegisterWithFacebookGameroomState(ServerConnectionController serverConnectionController) : base(serverConnectionController) {}

		public override void OnEnter () {
			context.AccountCallbacks.FacebookAuthFailCallback.AddListener(OnFacebookAuthFailed);
			context.AccountCallbacks.FacebookAuthSuccessCallback.AddListener(OnFacebookAuthSuccess);

			context.ConnectToFacebookSignal.Dispatch();
		}

		private void OnFacebookAuthFailed(int error) {
			// Listeners are removed before the switch, so later auth results are ignored. Every
			// failure falls back to default registration.
			context.AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);
			context.AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
			switch (error) {
				case (int)ErrorCodes.FACEBOOK_GAME_CONTEXT_MISMATCH:
				case (int)ErrorCodes.INVALID_FACEBOOK_TOKEN:
				default:
					RegisterWithDefaultAccountFlow();
					break;
			}
		}

		private void OnFacebookAuthSuccess() {
			context.AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);
			context.AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
			
			context.AccountCallbacks.OnFacebookRegisterSuccessful.AddListener(OnFacebookRegisterSuccess);
			context.AccountCallbacks.OnFacebookRegisterFailed.AddListener(OnFacebookRegisterFailed);
			

			generatedAccountData = new AccountDataGenerator();
			var oldAccountData = context.AccountDataModel.AccountDataVo;
			// The new record keeps the previous account's hash, while email, password and name
			// come from the generator.
			var newAccountData = new AccountDataVO(generatedAccountData.defaultEmail, generatedAccountData.defaultPassword, generatedAccountData.defaultName, oldAccountData.AccountHash, isFacebookAccount:true);//flag to indiciate that this is a facebook connected account
			// The save is dispatched before the register request is sent, so it happens whatever
			// the register outcome is.
			context.SaveAccount.Dispatch(newAccountData);
			context.Send(FacebookRegisterServerCommand.CreateRequest(generatedAccountData.defaultEmail, generatedAccountData.defaultPassword, newAccountData.AccountHash));
		}

		private void OnFacebookRegisterFailed(ErrorCodes error) {
			context.AccountCallbacks.OnFacebookRegisterSuccessful.RemoveListener(OnFacebookRegisterSuccess);
			context.AccountCallbacks.OnFacebookRegisterFailed.RemoveListener(OnFacebookRegisterFailed);

			switch (error) {
				case ErrorCodes.PLAYER_EXISTS_FACEBOOK:
					// The overlay's two buttons lead to OnOverrideAccount and
					// OnKeepCurrentAccount.
					context.UIManager.Show(UiElementNames.ACCOUNT_RESTORE_OVERLAY, new AccountRestoreOverlayVO("account_bound_facebook", OnOverrideAccount, OnKeepCurrentAccount));
					break;
				default:
					RegisterWithDefaultAccountFlow();
					break;
			}
		}

		private void OnOverrideAccount() {
			context.AccountCallbacks.OnAccountBindSuccessCallback.AddListener(OnOverrideSuccess);
			context.AccountCallbacks.OnAccountBindFailCallback.AddListener(OnOverrideFailed);
			// Sending true asks for the override; OnKeepCurrentAccount sends false, and both share
			// the same result handlers.
			context.Send(OverrideOldFacebookAccountServerCommand.CreateRequest(true));
		}

		private void OnOverrideFailed(ErrorCodes error) {
			context.AccountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnOverrideSuccess);
			context.AccountCallbacks.OnAccountBindFailCallback.RemoveListener(OnOverrideFailed);

			RegisterWithDefaultAccountFlow();
		}

		private void OnOverrideSuccess(bool didOverride) {
			context.AccountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnOverrideSuccess);
			context.AccountCallbacks.OnAccountBindFailCallback.RemoveListener(OnOverrideFailed);

			// Both answers reinitialise the game; only an actual override is tracked as restored
			// account data.
			if (didOverride) {
				Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.ACCOUNT_DATA_RESTORED);
				context.ReinitGame();
			}else {
				context.ReinitGame();
			}
		}

		private void OnKeepCurrentAccount() {
			context.AccountCallbacks.OnAccountBindSuccessCallback.AddListener(OnOverrideSuccess);
			context.AccountCallbacks.OnAccountBindFailCallback.AddListener(OnOverrideFailed);

			context.Send(OverrideOldFacebookAccountServerCommand.CreateRequest(false));
		}

		private void OnFacebookRegisterSuccess() {
			context.AccountCallbacks.OnFacebookRegisterSuccessful.RemoveListener(OnFacebookRegisterSuccess);
			context.AccountCallbacks.OnFacebookRegisterFailed.RemoveListener(OnFacebookRegisterFailed);

			// Uses the generator's credentials from auth success together with the hash now in the
			// account data model.
			context.ChangeState(new LoginUserState(context, generatedAccountData.defaultEmail, generatedAccountData.defaultPassword, context.AccountDataModel.AccountDataVo.AccountHash));
		}

		public override void OnExit () {
			context.AccountCallbacks.FacebookAuthFailCallback.RemoveListener(OnFacebookAuthFailed);
			context.AccountCallbacks.FacebookAuthSuccessCallback.RemoveListener(OnFacebookAuthSuccess);
			context.AccountCallbacks.OnFacebookRegisterSuccessful.RemoveListener(OnFacebookRegisterSuccess);
			context.AccountCallbacks.OnFacebookRegisterFailed.RemoveListener(OnFacebookRegisterFailed);
			context.AccountCallbacks.OnAccountBindSuccessCallback.RemoveListener(OnOverrideSuccess);
			context.AccountCallbacks.OnAccountBindFailCallback.RemoveListener(OnOverrideFailed);
		}

		private void RegisterWithDefaultAccountFlow() {
			context.ChangeState(new RegisterUserState(context));
		}
	}
}
