/*
 * Logs in with the given credentials and then fetches account data step by step. On entry it loads
 * preferences and sends the login request. Success tracks login time and requests account
 * properties. Parsing those properties leads to a request for initial data, and when that data
 * arrives, preference sync is enabled and the state becomes ConnectedState. A login error shows a
 * popup whose button picks the next state. Each step's listener is added just before its request,
 * and OnExit removes all four listeners, so a state left mid-sequence ignores late replies.
 */
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using SourcesCore.Preferences.Source.Commands;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.RockyCore.Preferences;
using ElroRia.RockyCore.Preferences.Model;

namespace ElroRia.RockyCore.MessageHandling {
    internal class LoginUserState : AConnectionState {

	    /*************FIELDS**************/
	    private string mail;
	    /// <summary>
	    /// Credentials and hash come from the caller and are sent as-is in the login request in
	    /// OnEnter.
	    /// </summary>
	    private string password;
	    private long accountHash;
	    /// <summary>
	    /// Resolved once when the state is built and used both for the live-account check and for
	    /// enabling sync.
	    /// </summary>
	    private IAccountPreferenceModel preferenceModel;

	    /*************METHODS*************/
	    public LoginUserState( ServerConnectionController pContext, string pMail, string pPassword, long pAccountHash ) : base( pContext ) {
		    mail = pMail;
		    password = pPassword;
		    accountHash = pAccountHash;

            preferenceModel = ElroRia.Hellraiser.Common.DataProviders.Things.Get<IAccountPreferenceModel>();
		}

		public override void OnEnter () {
			context.LoadAccountPreferencesSignal.Dispatch();
			context.AccountCallbacks.LoginSuccessCallback.AddListener (OnLoggedSuccess);
			context.AccountCallbacks.LoginFailCallback.AddListener (OnLoginError);
			context.Send (LoginServerCommand.CreateRequest (mail, password, accountHash));
		}

		public override void OnExit () {
			context.AccountCallbacks.LoginSuccessCallback.RemoveListener(OnLoggedSuccess);
			context.AccountCallbacks.LoginFailCallback.RemoveListener(OnLoginError);
			context.AccountCallbacks.OnGetPropertiesCallback.RemoveListener(OnGetProperties);
			context.AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener(OnInitialDataRetrieved);
		}

		private void OnLoggedSuccess() {
			// set login time in order to send the login time with the next tracking event
			Things.Get<TrackingManager>().TrackLoginTime();

			context.AccountCallbacks.OnGetPropertiesCallback.AddListener(OnGetProperties);
			context.Send( GetPropertiesServerCommand.CreateRequest() );
		}

		private void OnLoginError( int pError ) {
			if( preferenceModel.GetBool( EPreferenceKey.IsLiveAccount , false) ) {
				PromptOrRegisterUserOnError( pError );
			} else {
				PromptOrRegisterUserOnError( pError );
			}
		}

		private void PromptOrRegisterUserOnError( int pError ) {
			context.UIManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError, () => {
				// An INVALID_PASSWORD error keeps the current credentials and offers the prompt;
				// every other code goes to RegisterOrLoginState, which reloads the saved account
				// data and routes again.
				if ( pError == (int)ErrorCodes.INVALID_PASSWORD )
				{
					//no account state change here, we continue with the current credentials and just offer the prompt
					context.ChangeState( new PromptAndRegisterUserState( context ) );
				}
				else
				{
					context.ChangeState( new RegisterOrLoginState( context ) );
				}
			}));
		}

		private void OnGetProperties( System.Collections.Generic.List<ElroRia.Hellraiser.Net.Generated.Property> pProperties ) {
			// Removed first, so a repeated properties reply doesn't send a second initial-data
			// request.
			context.AccountCallbacks.OnGetPropertiesCallback.RemoveListener( OnGetProperties );
			var preferences = Things.Get<IAccountPreferenceModel>();
			// A null list skips parsing, but the quest default below is still applied.
			if( pProperties != null ) {
				preferences.ParseProperties( pProperties );
			}

			// Set only when the key is missing, so a value that came from the server or an earlier
			// save is kept.
			if( !preferences.HasKey( EPreferenceKey.IsNewQuestAvailable ) ) {
				preferences.SetBool( EPreferenceKey.IsNewQuestAvailable, true );
			}

			// The listener is added before the request goes out, so a fast reply is not missed.
			context.AccountCallbacks.GetInitialDataSuccessCallback.AddListener( OnInitialDataRetrieved );

			context.Send( GetInitialDataServerCommand.CreateRequest() );
		}

		private void OnInitialDataRetrieved() {
			// Sync is allowed only after initial data has arrived, which is the last step before
			// ConnectedState.
			preferenceModel.IsSyncAllow = true;

			context.AccountCallbacks.GetInitialDataSuccessCallback.RemoveListener( OnInitialDataRetrieved );
			context.ChangeState( new ConnectedState( context ) );
		}
    }
}
