/*
 * This file is auto-generated
 * by CallbackBroadcasterFromCsvGenerator.js
 * DO NOT MODIFY this file!
 */

using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.RewardSystem.VOs;
using System.Collections.Generic;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	/// <summary>
	/// Holds one strange Signal per server response outcome, mostly in success/failure pairs. Each
	/// field is created inline, so listeners can be added as soon as an instance exists. The
	/// argument types of each Signal fix the signature a listener must have.
	/// </summary>
	public class AccountCallbacks
	{
		// ----------- AUTO-GENERATED BELOW THIS LINE----------------

public Signal<EnergyVO> EnergyUpdatedCallback = new Signal<EnergyVO>();
/// <summary>
/// Success signals like this one carry no payload, so their listeners take no parameters and learn
/// only that the call succeeded.
/// </summary>
public Signal RegisterAccountSuccessCallback = new Signal();
/// <summary>
/// Unlike most failure signals here, this one passes a plain int instead of an ErrorCodes value, so
/// a handler written for ErrorCodes failures cannot be bound to it.
/// </summary>
public Signal<int> RegisterAccountFailCallback = new Signal<int>();
public Signal LoginSuccessCallback = new Signal();
public Signal<int> LoginFailCallback = new Signal<int>();
public Signal OnPasswordChangeSuccessSignal = new Signal();
public Signal<int> OnPasswordChangeErrorSignal = new Signal<int>();
public Signal GetInitialDataSuccessCallback = new Signal();
/// <summary>
/// Dispatches two values, ObtainedProducts first and a list of strings second, and listeners must
/// take them in that order.
/// </summary>
public Signal<ObtainedProducts, List<string>> OnFinishQuestCallback = new Signal<ObtainedProducts, List<string>>();
public Signal UpdateAccountDataSuccessCallback = new Signal();
public Signal<ErrorCodes> UpdateAccountDataFailCallback = new Signal<ErrorCodes>();
/// <summary>
/// The GameCenter and Google Play failures pass a string, while the Facebook failure below passes
/// an int, so these auth failures need separate handler signatures.
/// </summary>
public Signal<string> GameCenterAuthFailCallback = new Signal<string>();
public Signal<string> GooglePlayAuthFailCallback = new Signal<string>();
public Signal<int> FacebookAuthFailCallback = new Signal<int>();
public Signal FacebookAuthSuccessCallback = new Signal();
public Signal OnFacebookRegisterSuccessful = new Signal();
public Signal<ErrorCodes> OnFacebookRegisterFailed = new Signal<ErrorCodes>();
public Signal OnFacebookLoginSuccessful = new Signal();
public Signal<ErrorCodes> OnFacebookLoginFailCallback = new Signal<ErrorCodes>();
/// <summary>
/// This success signal carries a bool, so its listeners receive a value even on success.
/// </summary>
public Signal<bool> OnAccountBindSuccessCallback = new Signal<bool>();
public Signal<ErrorCodes> OnAccountBindFailCallback = new Signal<ErrorCodes>();
public Signal OnSetPropertiesSuccessCallback = new Signal();
public Signal<List<Property>> OnGetPropertiesCallback = new Signal<List<Property>>();
/// <summary>
/// SetAccountCredentials and ValidateAccountCredentials follow the common pattern: a success with
/// no arguments and a failure that passes ErrorCodes.
/// </summary>
public Signal SetAccountCredentialsSuccessfull = new Signal();
public Signal<ErrorCodes> SetAccountCredentialsFailed = new Signal<ErrorCodes>();
public Signal ValidateAccountCredentialsSuccessfull = new Signal();
public Signal<ErrorCodes> ValidateAccountCredentialsFailed = new Signal<ErrorCodes>();
/// <summary>
/// Both the search success and the recommended-alliance success deliver a
/// List&lt;AllianceBasicDataVO&gt;, so one listener method can handle either.
/// </summary>
public Signal<List<AllianceBasicDataVO>> OnAllianceSearchSuccessCallback = new Signal<List<AllianceBasicDataVO>>();
public Signal<ErrorCodes> OnAllianceSearchFailureCallback = new Signal<ErrorCodes>();
public Signal OnChangeAllianceMemberRoleSuccessCallback = new Signal();
public Signal<ErrorCodes> OnChangeAllianceMemberRoleFailureCallback = new Signal<ErrorCodes>();
public Signal OnUpdateAllianceSettingsSuccessCallback = new Signal();
/// <summary>
/// Besides the ErrorCodes value, this failure passes an AllianceUpdateInfoErrorDetails object as
/// its second argument.
/// </summary>
public Signal<ErrorCodes, AllianceUpdateInfoErrorDetails> OnUpdateAllianceSettingsFailureCallback = new Signal<ErrorCodes, AllianceUpdateInfoErrorDetails>();
public Signal OnLeaveAllianceSuccessCallback = new Signal();
public Signal<ErrorCodes> OnLeaveAllianceFailureCallback = new Signal<ErrorCodes>();
public Signal OnJoinAllianceSuccessCallback = new Signal();
public Signal<ErrorCodes> OnJoinAllianceFailureCallback = new Signal<ErrorCodes>();
public Signal OnKickAllianceMemberSuccessCallback = new Signal();
public Signal<ErrorCodes> OnKickAllianceMemberFailureCallback = new Signal<ErrorCodes>();
public Signal<List<AllianceBasicDataVO>> OnGetRecommendedAlliancesSuccessCallback = new Signal<List<AllianceBasicDataVO>>();
public Signal<ErrorCodes> OnGetRecommendedAlliancesFailureCallback = new Signal<ErrorCodes>();
public Signal OnResolveAllianceApplicationSuccessCallback = new Signal();
public Signal<ErrorCodes> OnResolveAllianceApplicationFailureCallback = new Signal<ErrorCodes>();
public Signal<List<AllianceApplication>> OnGetPendingAllianceApplicationsSuccessCallback = new Signal<List<AllianceApplication>>();
public Signal<ErrorCodes> OnGetPendingAllianceApplicationsFailureCallback = new Signal<ErrorCodes>();
public Signal OnCreateAllianceSuccessCallback = new Signal();
/// <summary>
/// Like the settings-update failure, this one passes an extra details object after the ErrorCodes
/// value.
/// </summary>
public Signal<ErrorCodes, AllianceCreationInfoErrorDetails> OnCreateAllianceFailureCallback = new Signal<ErrorCodes, AllianceCreationInfoErrorDetails>();
public Signal<AllianceBasicDataVO> OnGetAllianceInfoSuccessCallback = new Signal<AllianceBasicDataVO>();
public Signal<ErrorCodes> OnGetAllianceInfoFailureCallback = new Signal<ErrorCodes>();
public Signal<List<AllianceMemberVO>> OnGetAllianceMembersSuccessCallback = new Signal<List<AllianceMemberVO>>();
public Signal<ErrorCodes> OnGetAllianceMembersFailureCallback = new Signal<ErrorCodes>();
/// <summary>
/// Takes three arguments in a fixed order: a list of ranking entries, an int, then a second list of
/// ranking entries. The previous-season signal below has the same shape, so one handler method can
/// serve both.
/// </summary>
public Signal<List<AllianceRankingEntry>,int,List<AllianceRankingEntry>> AllianceLeaderboardSuccessCallback = new Signal<List<AllianceRankingEntry>,int,List<AllianceRankingEntry>>();
public Signal<ErrorCodes> AllianceLeaderboardFailedCallback = new Signal<ErrorCodes>();
public Signal<List<AllianceRankingEntry>,int,List<AllianceRankingEntry>> AlliancePreviousSeasonLeaderboardSuccessCallback = new Signal<List<AllianceRankingEntry>,int,List<AllianceRankingEntry>>();
public Signal<ErrorCodes> AlliancePreviousSeasonLeaderboardFailedCallback = new Signal<ErrorCodes>();
public Signal<RewardViewVO> AllianceClaimRewardsSuccessCallback = new Signal<RewardViewVO>();
public Signal<ErrorCodes> AllianceClaimRewardsFailureCallback = new Signal<ErrorCodes>();
/// <summary>
/// Has no failure counterpart and carries no payload.
/// </summary>
public Signal AllianceMemberAutoKicked = new Signal();
/// <summary>
/// This success passes an int, while its failure counterpart passes ErrorCodes.
/// </summary>
public Signal<int> OnFeedbackSuccessSent = new Signal<int>();
public Signal<ErrorCodes> OnFeedbackFailSent = new Signal<ErrorCodes>();
public Signal GetPlayerProfilesSuccessCallback = new Signal();
public Signal<ErrorCodes> GetPlayerProfilesFailCallback = new Signal<ErrorCodes>();
public Signal<PlayerXPPopupVO> GetPlayerXPSuccessCallback = new Signal<PlayerXPPopupVO>();
public Signal<ErrorCodes> GetPlayerXPFailCallback = new Signal<ErrorCodes>();
/// <summary>
/// Passes a ConsolidatedRewardVO followed by a long.
/// </summary>
public Signal<ConsolidatedRewardVO,long> PlayerLevelUpSuccessCallback = new Signal<ConsolidatedRewardVO,long>();
public Signal<ErrorCodes> PlayerLevelUpFailCallback = new Signal<ErrorCodes>();
public Signal<List<AllianceChatEntry>> GetAllianceChatHistorySuccessCallback = new Signal<List<AllianceChatEntry>>();
public Signal<ErrorCodes> GetAllianceChatHistoryFailureCallback = new Signal<ErrorCodes>();
/// <summary>
/// Has no matching success signal in this class.
/// </summary>
public Signal<ErrorCodes> OnAllianceChatMessageFailureCallback = new Signal<ErrorCodes>();
		
		// ----------- AUTO-GENERATED ABOVE THIS LINE----------------
	}
}
