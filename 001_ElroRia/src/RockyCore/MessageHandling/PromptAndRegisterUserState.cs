/*
 * Shows the web login popup and waits for one of two outcomes. If a new account is registered, it
 * tracks the funnel steps, shows a confirmation popup and starts a two-second coroutine. If
 * existing account data is restored, it logs in at once. Both paths end in DoLogin, which tracks
 * login time and moves to LoginUserState with the credentials that the account data model holds at
 * that moment.
 */
using System.Collections;
using ElroRia.Hellraiser.Account.Helpers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Tracking;
using UnityEngine;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.RockyCore.MessageHandling {
	internal class PromptAndRegisterUserState : AConnectionState {

		public PromptAndRegisterUserState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.PROMPT_PLAYER_ACCOUNT);

			context.UIManager.Show(UiElementNames.WEB_LOGIN_POPUP, new LoginPopupVO(OnRegisterAccountSuccess,OnAccountDataRestored));
		}

		public override void OnExit () {
			CoroutineHelper.StopCoroutine(RegistrationPopupDelay());
		}

		private void OnRegisterAccountSuccess() {
			var track = Things.Get<TrackingManager>();
			track.TrackClientFunnel(EClientFunnelStep.REGISTER_PLAYER_ACCOUNT);
			track.TrackClientFunnel(EClientFunnelStep.REGISTRATION_CONFIRMATION_SHOWN);

			context.UIManager.Show(UiElementNames.REGISTRATION_CONFIRMATION_POPUP);

			CoroutineHelper.StartCoroutine(RegistrationPopupDelay());
		}

		private void OnAccountDataRestored() {
			var track = Things.Get<TrackingManager>();
			track.TrackClientFunnel(EClientFunnelStep.ACCOUNT_DATA_RESTORED);

			DoLogin();
		}

		private IEnumerator RegistrationPopupDelay() {
			yield return new WaitForSeconds( 2f );

			//if we are here because of a disconnect -> this will be triggered when we reconnect
			//check if we haven't logged in successfully in the meantime
			if( !context.IsCurrentState( this ) ) {
				context.Connect();
			} else {
				DoLogin();
			}
		}

		private void DoLogin() {
			// set login time in order to send the login time with the next tracking event
			Things.Get<TrackingManager>().TrackLoginTime();

			// Credentials are read from the model when DoLogin runs and are not taken from the
			// popup.
			var vo = context.AccountDataModel.AccountDataVo;
			context.ChangeState( new LoginUserState( context, vo.Mail, vo.Password, vo.AccountHash ) );
		}
	}
}
