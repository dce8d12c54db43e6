namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Settings
{
	using System;
	using System.Collections;
	using System.Collections.Generic;

	using UnityEngine;
	using UnityEngine.Events;

	using ElroRia.RockyCore.AccountHandling.Models;
	using ElroRia.RockyCore.UserInterface.Components;
	using ElroRia.RockyCore.UserInterfaces.VOs;
	using ElroRia.RockyCore.ProtobufNet.Commands;
	
	using ElroRia.Hellraiser.UserInterfaces.Widgets;
	using ElroRia.Hellraiser.Common.DataProviders;
	using ElroRia.Hellraiser.Callbacks;
	using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
	using ElroRia.Hellraiser.Account.Commands;
	using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
	using ElroRia.Hellraiser.Helpers.Utils;
	using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
	using ElroRia.Hellraiser.Net.Generated;
	using ElroRia.Hellraiser.Account.Commands.SocialConnects;
	using ElroRia.RockyCore.Preferences.Enums;
	using ElroRia.RockyCore.Preferences.Model;
	using ElroRia.UserInterface.Widgets;
	using ElroRia.RockyCore.Preferences.PlatformHandlers;
	
	public class EmailLoginWidget : Widget
	{
		[SerializeField]
		private TMPro.TextMeshProUGUI txtDescription;

		[SerializeField]
		private TMPro.TextMeshProUGUI txtEmailDisplay;

		[SerializeField]
		private GameObject goButtonSeparator;

		private ValidationInputFieldWidget inpField1;
		private ValidationInputFieldWidget inpField2;

		private UIButton actionButton;
		
		private UIButton badActionButton;

		private UIButton textButton;

		private UIButton forgotPasswordButton;

		private UIButton blueHighlightButton;
		
		private UIButton facebookActionButton;

		private LoginWithFacebookSignal loginWithFacebookSignal;

		private UIManager uiManager;

		private AccountCallbacks accountCallbacks;
		private AccountDataModel accountData;
		private SendProtoNetMessageSignal SendServerMessageSignal;
		private bool isFacebookLoginEnabled;
		
		private Action<string, string> OnRequestCreateAction;
		private Action<string, string> OnRequestLoginAction;

		private EmailLoginState currentState;

		public void Initialize(UIManager pUIManager, AccountDataModel pAccountData, AccountCallbacks pAccountCallbacks, SendProtoNetMessageSignal pSendServerMessageSignal, Action<string, string> pOnRequestCreateAction, Action<string, string> pOnRequestLoginAction, bool pEnableFacebookLogin = true)
		{
			uiManager = pUIManager;

			accountCallbacks = pAccountCallbacks;
			accountData = pAccountData;
			SendServerMessageSignal = pSendServerMessageSignal;
			OnRequestLoginAction = pOnRequestLoginAction;
			OnRequestCreateAction = pOnRequestCreateAction;
			isFacebookLoginEnabled = pEnableFacebookLogin;

			List<ValidationInputFieldWidget> allInputWidgetList = GetAllWidgetInstances<ValidationInputFieldWidget>();

			inpField1 = allInputWidgetList[0];
			inpField1.Initialize(global::Core.Localization.Localize.Text("settings_account_email_title"), global::Core.Localization.Localize.Text("settings_account_enter_email"), false);
			inpField1.inputField.contentType = TMPro.TMP_InputField.ContentType.EmailAddress;

			inpField2 = allInputWidgetList[1];
			inpField2.Initialize(global::Core.Localization.Localize.Text("settings_account_password_title"), global::Core.Localization.Localize.Text("settings_account_enter_password"), true);

			actionButton = GetButtonByContainerName("ActionButton");
			badActionButton = GetButtonByContainerName("BadActionButton");
			textButton = GetButtonByContainerName("TextButton");
			blueHighlightButton = GetButtonByContainerName("ActionButtonBlueHighlight");
			facebookActionButton = GetButtonByContainerName("FacebookConnectButton");
			facebookActionButton.SetParentActive(false);
			forgotPasswordButton = GetButtonByContainerName("ForgotPasswordButton");
			forgotPasswordButton.onClick.AddListener(OnClickGoToForgotPassword);
			forgotPasswordButton.text = global::Core.Localization.Localize.Text("settings_account_forgot_password_button");

			if (accountData.AccountDataVo.HasUserSetMail)
			{
				ChangeState(EmailLoginState.LoggedIn);
			}
			else
			{
				ChangeState(EmailLoginState.CreateAccount);
			}
		}

		public void RefreshTextFields()
		{
			inpField1.UpdateText(global::Core.Localization.Localize.Text("settings_account_email_title"), global::Core.Localization.Localize.Text("settings_account_enter_email"), true);
			inpField2.UpdateText(global::Core.Localization.Localize.Text("settings_account_password_title"), global::Core.Localization.Localize.Text("settings_account_enter_password"), true);
			facebookActionButton.text = global::Core.Localization.Localize.Text("settings_facebook_connect");
			
			ChangeState(currentState);
		}
		
		public void InitializeForFacebook(LoginWithFacebookSignal pConnectToFacebookSignal)
		{
			loginWithFacebookSignal = pConnectToFacebookSignal;
			
			facebookActionButton.text = global::Core.Localization.Localize.Text("settings_facebook_connect");
			WebGL.Plugins.UI.OpenInNewTabButton openInNewTabButton = facebookActionButton.GetComponent<WebGL.Plugins.UI.OpenInNewTabButton>();
			openInNewTabButton.OnPress.RemoveAllListeners();
			openInNewTabButton.OnPress.AddListener(OnClickConnectFacebook);
		}

		public void ChangeState(EmailLoginState state)
		{
			inpField1.IsPasswordField = false;
			inpField1.UpdateText(global::Core.Localization.Localize.Text("settings_account_email_title"), global::Core.Localization.Localize.Text("settings_account_enter_email"), true);
			inpField1.HideValidationFrames();
			inpField2.UpdateText(global::Core.Localization.Localize.Text("settings_account_password_title"), global::Core.Localization.Localize.Text("settings_account_enter_password"), true);
			inpField2.HideValidationFrames();
			
			switch (state)
			{
				case EmailLoginState.CreateAccount:
					txtDescription.gameObject.SetActive(false);
					txtEmailDisplay.gameObject.SetActive(false);
					inpField1.SetParentActive(true);
					inpField2.SetParentActive(true);

					forgotPasswordButton.SetParentActive(false);

					actionButton.SetParentActive(true);
					actionButton.text = global::Core.Localization.Localize.Text("settings_account_create_account");
					actionButton.onClick.RemoveAllListeners();
					actionButton.onClick.AddListener(OnClickCreateAccount);

					badActionButton.SetParentActive(true);
					badActionButton.text = global::Core.Localization.Localize.Text("settings_account_or_login_here");
					badActionButton.onClick.RemoveAllListeners();
					badActionButton.onClick.AddListener(OnClickGoToLogin);

					textButton.SetParentActive(false);
					
					blueHighlightButton.SetParentActive(false);
					ButtonSeparatorSetActive(true);
					break;
				case EmailLoginState.LoggedIn:
					txtDescription.gameObject.SetActive(true);
					txtDescription.text = global::Core.Localization.Localize.Text("settings_account_logged_in_description");
					txtEmailDisplay.gameObject.SetActive(true);
					txtEmailDisplay.text = accountData.AccountDataVo.Mail;

					inpField1.SetParentActive(false);
					inpField2.SetParentActive(false);

					forgotPasswordButton.SetParentActive(false);

					actionButton.SetParentActive(false);
					badActionButton.SetParentActive(true);
					badActionButton.text = global::Core.Localization.Localize.Text("settings_account_loggout");
					badActionButton.onClick.RemoveAllListeners();
					badActionButton.onClick.AddListener(OnClickLogout);
					blueHighlightButton.SetParentActive(false);
					
					textButton.SetParentActive(true);
					textButton.text = global::Core.Localization.Localize.Text("settings_account_changePassword_button");
					textButton.onClick.RemoveAllListeners();
					textButton.onClick.AddListener(ChangePassword);

					ButtonSeparatorSetActive(true);

					break;
				case EmailLoginState.ForgotPassword:
					txtDescription.gameObject.SetActive(true);
					txtDescription.text = global::Core.Localization.Localize.Text("settings_account_forgot_password_description");
					txtEmailDisplay.gameObject.SetActive(false);
					inpField1.SetParentActive(true);
					inpField2.SetParentActive(false);

					forgotPasswordButton.SetParentActive(false);

					badActionButton.SetParentActive(true);
					badActionButton.text = global::Core.Localization.Localize.Text("settings_account_or_login_here");
					badActionButton.onClick.RemoveAllListeners();
					badActionButton.onClick.AddListener(OnClickGoToLogin);

					actionButton.SetParentActive(true);
					actionButton.text = global::Core.Localization.Localize.Text("settings_account_request_new_password");
					actionButton.onClick.RemoveAllListeners();
					actionButton.onClick.AddListener(OnClickForgotPassword);

					textButton.SetParentActive(false);

					blueHighlightButton.SetParentActive(false);

					ButtonSeparatorSetActive(true);
					break;
				case EmailLoginState.RecoveryEmailSent:
					SetTextInfoState("settings_account_email_sent_description", "settings_account_continue");
					break;
				case EmailLoginState.Login:
					txtDescription.gameObject.SetActive(false);
					txtEmailDisplay.gameObject.SetActive(false);
					inpField2.SetParentActive(true);
					inpField1.SetParentActive(true);

					forgotPasswordButton.SetParentActive(false);

					textButton.SetParentActive(false);
					actionButton.SetParentActive(false);
					blueHighlightButton.SetParentActive(true);
					blueHighlightButton.text = global::Core.Localization.Localize.Text("settings_account_login");
					blueHighlightButton.onClick.RemoveAllListeners();
					blueHighlightButton.onClick.AddListener(OnClickLogin);

					// get the right text for bad action button
					string badActionText;
					if (accountData.AccountDataVo.HasUserSetMail)
					{
						badActionText = "settings_account_cancel_button";
					}
					else
					{
						badActionText = "settings_account_or_create_account";
					}
					badActionButton.text = global::Core.Localization.Localize.Text(badActionText);

					badActionButton.SetParentActive(true);
					badActionButton.onClick.RemoveAllListeners();
					badActionButton.onClick.AddListener(ResetState);

					ButtonSeparatorSetActive(true);
					break;
				case EmailLoginState.ChangePassword:
					txtDescription.gameObject.SetActive(false);
					txtEmailDisplay.gameObject.SetActive(false);
					inpField1.SetParentActive(true);
					inpField1.IsPasswordField = true;
					inpField1.UpdateText(global::Core.Localization.Localize.Text("settings_account_oldPassword_title"), global::Core.Localization.Localize.Text("settings_account_enterCurrentPassword_description"), false);
					inpField1.text = string.Empty;
					inpField1.TogglePasswordShow(false); // hide password in password field by default

					inpField2.SetParentActive(true);
					inpField2.text = string.Empty;
					inpField2.UpdateText(global::Core.Localization.Localize.Text("settings_account_newPassword_title"), global::Core.Localization.Localize.Text("settings_account_enterNewPassword_description"), false);
					inpField2.TogglePasswordShow(false); // hide password in password field by default

					forgotPasswordButton.SetParentActive(false);

					textButton.SetParentActive(false);
					actionButton.SetParentActive(false);
					blueHighlightButton.SetParentActive(true);
					blueHighlightButton.text = global::Core.Localization.Localize.Text("settings_account_newPassword_changePasswordButton_title");
					blueHighlightButton.onClick.RemoveAllListeners();
					blueHighlightButton.onClick.AddListener(OnChangePasswordCLicked);

					badActionButton.text = global::Core.Localization.Localize.Text("settings_account_cancel_button");
					badActionButton.SetParentActive(true);
					badActionButton.onClick.RemoveAllListeners();
					badActionButton.onClick.AddListener(ResetState);

					ButtonSeparatorSetActive(true);
					break;
				case EmailLoginState.PasswordChanged:
					SetTextInfoState("settings_account_passwordChanged_description", "settings_account_continue");
					break;
			}

			currentState = state;
		}



		private void SetTextInfoState(string informationTextId, string buttonTextId = "settings_account_continue")
		{
			txtDescription.gameObject.SetActive(true);
			txtDescription.text = global::Core.Localization.Localize.Text(informationTextId);
			txtEmailDisplay.gameObject.SetActive(false);
			inpField1.SetParentActive(false);
			inpField2.SetParentActive(false);

			forgotPasswordButton.SetParentActive(false);

			badActionButton.SetParentActive(false);
			actionButton.SetParentActive(true);
			actionButton.text = global::Core.Localization.Localize.Text(buttonTextId);
			actionButton.onClick.RemoveAllListeners();
			actionButton.onClick.AddListener(ResetState);
			
			textButton.SetParentActive(false);
			blueHighlightButton.SetParentActive(false);

			ButtonSeparatorSetActive(false);
		}

		private void ChangePassword()
		{
			ChangeState(EmailLoginState.ChangePassword);
		}

		private void ButtonSeparatorSetActive(bool isActive)
		{
			if (goButtonSeparator != null)
			{
				goButtonSeparator.SetActive(isActive);
			}
		}

		private void ResetState()
		{
			if (accountData.AccountDataVo.HasUserSetMail)
			{
				ChangeState(EmailLoginState.LoggedIn);
			}
			else
			{
				ChangeState(EmailLoginState.CreateAccount);
			}
		}

		private void OnClickGoToLogin()
		{
			ChangeState(EmailLoginState.Login);
		}

		private void OnClickGoToForgotPassword()
		{
			ChangeState(EmailLoginState.ForgotPassword);
		}

		private void OnClickForgotPassword()
		{
			string emailError;
			ValidateEMailAndGetErrorMessage(out emailError);
			inpField1.OnValidation(emailError);

			if (emailError == null)
			{
				OnForgotPasswordSuccess();
			}
		}

		private void OnForgotPasswordSuccess()
		{
			ChangeState(EmailLoginState.RecoveryEmailSent);
		}
		
		private void OnForgotPasswordFail(ErrorCodes error)
		{
			inpField1.OnValidation(error.ToString());
		}

		private void OnClickLogin()
		{
			string emailError;
			string passwordError;
			ValidateEMailAndPassword(out emailError, out passwordError);

			if (emailError == null && passwordError == null)
			{
				accountCallbacks.ValidateAccountCredentialsSuccessfull.AddListener(OnValidateAccountCredentialsSuccessfull);
				accountCallbacks.ValidateAccountCredentialsFailed.AddListener(OnValidateAccountCredentialsFailed);

				SendServerMessageSignal.Dispatch(ValidateLoginCredentialsServerCommand.CreateRequest(inpField1.text, inpField2.text));
			}
		}

		private void OnValidateAccountCredentialsSuccessfull()
		{
			accountCallbacks.ValidateAccountCredentialsSuccessfull.RemoveListener(OnValidateAccountCredentialsSuccessfull);
			accountCallbacks.ValidateAccountCredentialsFailed.RemoveListener(OnValidateAccountCredentialsFailed);

			
			if (isFacebookLoginEnabled && !IsConnectedToSocialNetwork() && !accountData.AccountDataVo.HasUserSetMail)
			{
				string textId = string.Empty;
#if UNITY_IOS
				textId = "account_bound_apple";
#else
				textId = "account_bound_google_play";
#endif
				Hashtable parameters = new Hashtable()
				{
					{ "{X}", global::Core.Localization.Localize.Text(textId) }
				};

				uiManager.Show(
					UiElementNames.GENERIC_POPUP,
					new GenericPopupVO(
						global::Core.Localization.Localize.Text("old_account_restore_title"),
						global::Core.Localization.Localize.Text("account_bind_overwrite_mobile", parameters),
						ContinueLogin,
						AbortLogin,
						global::Core.Localization.Localize.Text("button_confirm"),
						global::Core.Localization.Localize.Text("settings_account_cancel_button")
					)
				);
			}
			else
			{
				ContinueLogin();
            }
		}

		private void OnValidateAccountCredentialsFailed(ErrorCodes error)
		{
			accountCallbacks.ValidateAccountCredentialsSuccessfull.RemoveListener(OnValidateAccountCredentialsSuccessfull);
			accountCallbacks.ValidateAccountCredentialsFailed.RemoveListener(OnValidateAccountCredentialsFailed);

			if (error == ErrorCodes.INVALID_PASSWORD)
			{
				inpField2.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_password"));
			}
			else if (error == ErrorCodes.PLAYER_NOT_FOUND)
			{
				inpField1.OnValidation(global::Core.Localization.Localize.Text("registration_error_player_not_found"));
			}
			else
			{
				inpField1.OnValidation(error.ToString());
			}
		}
		
		private void ContinueLogin()
		{
			OnRequestLoginAction(inpField1.text, inpField2.text);
		}

		private void AbortLogin()
		{
		}

		private bool IsConnectedToSocialNetwork()
		{
			IAccountPreferenceModel preferenceModel = Things.Get<IAccountPreferenceModel>();
			return preferenceModel.HasKey(EPreferenceKey.SocialConnectID) || preferenceModel.GetBool(EPreferenceKey.IsLinkedWithFacebook);
		}


		private void OnClickLogout()
		{
			ChangeState(EmailLoginState.Login);
		}

		public void OnClickCreateAccount()
		{
			string emailError;
			string passwordError;
			ValidateEMailAndPassword(out emailError, out passwordError);

			if (emailError == null && passwordError == null)
			{
				OnRequestCreateAction(inpField1.text, inpField2.text);
			}
		}
		
		private void ValidateEMailAndPassword(out string pEmailError, out string pPasswordError)
		{
			ValidateEMailAndGetErrorMessage(out pEmailError);
			pPasswordError = null;

			var valResult = ValidationHelper.ValidatePassword(inpField2.text);

			switch (valResult)
			{
				case EValidationResult.Invalid:
					pPasswordError = global::Core.Localization.Localize.Text("registration_error_invalid_password");
					break;
				case EValidationResult.TooShort:
					pPasswordError = global::Core.Localization.Localize.Text("registration_error_password_too_short");
					break;
				case EValidationResult.TooLong:
					pPasswordError = global::Core.Localization.Localize.Text("registration_error_password_too_long");
					break;
			}

			inpField1.OnValidation(pEmailError);
			inpField2.OnValidation(pPasswordError);
		}

		private void ValidateEMailAndGetErrorMessage(out string pEmailError)
		{
			pEmailError = null;

			EValidationResult valResult = ValidationHelper.ValidateEmail(inpField1.text);

			if (valResult == EValidationResult.Invalid)
			{
				pEmailError = global::Core.Localization.Localize.Text("registration_error_invalid_email");
			}
		}
		
		private void OnCreateAccountSuccess()
		{
			accountCallbacks.SetAccountCredentialsSuccessfull.RemoveListener(OnCreateAccountSuccess);
			accountCallbacks.SetAccountCredentialsFailed.RemoveListener(OnCreateAccountFailed);
			ChangeState(EmailLoginState.LoggedIn);
		}

		public void OnCreateAccountFailed(ErrorCodes error)
		{
			accountCallbacks.SetAccountCredentialsSuccessfull.RemoveListener(OnCreateAccountSuccess);
			accountCallbacks.SetAccountCredentialsFailed.RemoveListener(OnCreateAccountFailed);

			if (error == ErrorCodes.INVALID_PASSWORD)
			{
				inpField2.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_password"));
			}
			else if (error == ErrorCodes.MAIL_NOT_ALLOWED)
			{
				inpField1.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_email"));
			}
			else if (error == ErrorCodes.MAIL_ALREADY_IN_USE)
			{
				inpField1.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_email"));
			}
			else
			{
				inpField1.OnValidation(error.ToString());
			}
		}


		public void OnClickConnectFacebook()
		{
			loginWithFacebookSignal.Dispatch(new LoginWithFacebookVO(OnFacebookLoginSuccess, OnFacebookLoginFailed, OnFacebookAccountOverride));
		}

		private void OnFacebookAccountOverride(bool didOverride)
		{
		}
		
		private void OnFacebookLoginFailed(ErrorCodes? serverError, int? clientError)
		{
			if (serverError.HasValue)
			{
				if (serverError.Value == ErrorCodes.PLAYER_EXISTS_FACEBOOK)
				{
					IAccountPreferenceModel accountPrefs = Things.Get<IAccountPreferenceModel>();
					accountPrefs.SetBool(EPreferenceKey.IsLinkedWithFacebook, true);
					accountPrefs.Save();
				}
				else
				{
					uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(serverError.Value));
				}
			}
			else if (clientError.HasValue)
			{
				switch (clientError.Value)
				{
					case -27:
						break;
					default:
						uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(ErrorCodes.GENERAL_ERROR));
						break;
				}
			}
		}

		private void OnFacebookLoginSuccess()
		{
		}


		// in-game profile menu stuff: Change Password

		private void OnChangePasswordCLicked()
		{
			if (string.IsNullOrEmpty(inpField1.text) || inpField1.text != accountData.AccountDataVo.Password)
			{
				inpField1.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_password"));
				return;
			}

			if (string.IsNullOrEmpty(inpField2.text))
			{
				inpField2.OnValidation(global::Core.Localization.Localize.Text("settings_account_changePassword_emptyNotAllowed"));
				return;
			}

			accountCallbacks.OnPasswordChangeSuccessSignal.AddListener(OnPasswordChangeSuccess);
			accountCallbacks.OnPasswordChangeErrorSignal.AddListener(OnPasswordChangeFailed);
			SendServerMessageSignal.Dispatch(ChangePasswordServerCommand.CreateRequest(accountData.AccountDataVo.Mail, inpField1.text, inpField2.text));
		}

		private void OnPasswordChangeFailed(int pErrorCode)
		{
			accountCallbacks.OnPasswordChangeSuccessSignal.RemoveListener(OnPasswordChangeSuccess);
			accountCallbacks.OnPasswordChangeErrorSignal.RemoveListener(OnPasswordChangeFailed);

			if (pErrorCode == 5)
			{
				// invalid password error
				inpField1.OnValidation(global::Core.Localization.Localize.Text("registration_error_invalid_password"));
			}
			else
			{
				uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pErrorCode, ResetState));
			}
		}

		private void OnPasswordChangeSuccess()
		{
			accountCallbacks.OnPasswordChangeSuccessSignal.RemoveListener(OnPasswordChangeSuccess);
			accountCallbacks.OnPasswordChangeErrorSignal.RemoveListener(OnPasswordChangeFailed);
			ChangeState(EmailLoginState.PasswordChanged);
		}
	}
}
