/*
 * Registers a generated default account and then logs in. On entry it subscribes to registration
 * results, tracks the funnel step and sends a register request. That request carries the
 * generator's name, email and password plus the stored account hash. Success shows a confirmation
 * popup, and after two seconds the coroutine logs in with the model's credentials, or calls
 * Connect if the state changed meanwhile. If the record or mail already exists, it logs in
 * straight away with a new generator's default email and password. Any other error shows a popup
 * that restarts this state.
 */
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Helpers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Infernals;
using ElroRia.Infernals.Tracking;
using ElroRia.RockyCore.AccountHandling.VOs;
using UnityEngine;
using System.Collections;

namespace ElroRia.RockyCore.MessageHandling {
	internal class RegisterUserState : AConnectionState {
        
		public RegisterUserState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			context.AccountCallbacks.RegisterAccountSuccessCallback.AddListener( OnRegisterAccountSuccess );
			context.AccountCallbacks.RegisterAccountFailCallback.AddListener( OnRegisterAccountFail );
			Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.REGISTER_DEFAULT_ACCOUNT);

			var generatedAccountData = new AccountDataGenerator();
			//last parameter is if the account is from external platform (web)
			context.Send(RegisterAccountServerCommand.CreateRequest(generatedAccountData.defaultName, generatedAccountData.defaultEmail, generatedAccountData.defaultPassword, context.AccountDataModel.AccountDataVo.AccountHash, false));
		}

		public override void OnExit () {
			context.AccountCallbacks.RegisterAccountSuccessCallback.RemoveListener( OnRegisterAccountSuccess );
			context.AccountCallbacks.RegisterAccountFailCallback.RemoveListener( OnRegisterAccountFail );
			CoroutineHelper.StopCoroutine(RegistrationPopupDelay());
		}

        private void OnRegisterAccountSuccess() {
            Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.REGISTRATION_CONFIRMATION_SHOWN);

			context.UIManager.Show(UiElementNames.REGISTRATION_CONFIRMATION_POPUP);
			//and start a delay coroutine to wait until login
			CoroutineHelper.StartCoroutine(RegistrationPopupDelay());
		}

		private IEnumerator RegistrationPopupDelay() {
			// The login waits two seconds after the confirmation popup is shown.
			yield return new WaitForSeconds(2f);

			//if we are here because of a disconnect -> this will be triggered when we reconnect
			//check if we haven't logged in successfully in the meantime
			if (!context.IsCurrentState(this)) {
				context.Connect();
				yield break;
			}
			//trigger login with default credentials
			Things.Get<TrackingManager>().TrackLoginTime();

			// Login reads credentials from the account data model, not from the generator used for
			// the register request.
			var accountDataVO = context.AccountDataModel.AccountDataVo;
			context.ChangeState(new LoginUserState(context, accountDataVO.Mail, accountDataVO.Password, accountDataVO.AccountHash));
		}

		private void OnRegisterAccountFail( int pError ) {
			switch( pError ) {
				// Both existing-account codes fall through to the same login with generated
				// defaults and the stored hash.
				case (int)ErrorCodes.RECORD_ALREADY_EXISTS:
				case (int)ErrorCodes.MAIL_ALREADY_IN_USE:
					var generatedAccountData = new AccountDataGenerator();
					context.ChangeState( new LoginUserState( context, generatedAccountData.defaultEmail, generatedAccountData.defaultPassword, context.AccountDataModel.AccountDataVo.AccountHash ) );
					break;
				default:
					context.UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, () => {
						// Retrying builds a new RegisterUserState, whose OnEnter sends a fresh
						// registration request.
						context.ChangeState(new RegisterUserState(context));
					}));
					break;
			}
        }
    }
}
