/*
 * Picks the account flow and switches state within OnEnter. It loads the saved account data; if
 * that data is valid, it logs in with it. Otherwise the tracking model's platform picks the next
 * state: the web prompt, Facebook Gameroom registration, or default registration.
 */
using ElroRia.Hellraiser.Common;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Helpers;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.Infernals.Tracking;

namespace ElroRia.RockyCore.MessageHandling {
	internal class RegisterOrLoginState : AConnectionState {

		public RegisterOrLoginState( ServerConnectionController pContext ) : base( pContext ) { }

		public override void OnEnter () {
			context.LoadAccountDataSignal.Dispatch();
			// Read after the load dispatch; the validity check below reads the model again rather
			// than this local.
			var accountDataVO = context.AccountDataModel.AccountDataVo;

			if( context.AccountDataModel.AccountDataVo.IsValid ) {
				//if we have saved credentials, login
				context.ChangeState( new LoginUserState( context, accountDataVO.Mail, accountDataVO.Password, accountDataVO.AccountHash ) );
			} else {
				var platformID = Things.Get<TrackingModel>().PlatformID_Infernals;
				// For example, WEB goes to PromptAndRegisterUserState, FACEBOOK_ARCADE goes to
				// RegisterWithFacebookGameroomState, and any other platform goes to
				// RegisterUserState.
				switch (platformID){
					case PlatformType.WEB :
						context.ChangeState(new PromptAndRegisterUserState(context));
						break;
					case PlatformType.FACEBOOK_ARCADE :
						context.ChangeState(new RegisterWithFacebookGameroomState(context));
						break;
					default: // no saved account and no valid connect of any kind => default account flow
						context.ChangeState( new RegisterUserState( context ) );
						break;
				}
			}
		}

		public override void OnExit () { }
	}
}
