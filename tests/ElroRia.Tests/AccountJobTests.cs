/*
 * Each test drives an account feature through the running client. It starts online with
 * GameStart.Online and hooks listeners on AccountCallbacks or reads models. It then acts in one of
 * three ways: dispatching a client signal, sending a request through Send, or injecting a server
 * message through Push. GameStart.RunUntil then advances the program until a flag set by a
 * listener flips, and only then do the assertions read models, stored preferences or visible UI.
 * The class belongs to xUnit's "Engine" collection, so its tests never run in parallel with other
 * tests of that collection, which matters because they share static engine state such as Time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Account.Commands.SocialConnects;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FeedbackBox.Commands;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Notifications;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.MessageHandling.Models;
using ElroRia.RockyCore.MessageHandling.Signals;
using ElroRia.RockyCore.MessageHandling.VOs;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.ProtobufNet.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using PushNotifications;
using SourcesCore.Preferences.Source.Commands;
using Xunit;
using PlayerLevel = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel;
using PlayerLevelUp = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevelUp;
using Logout = ElroRia.Hellraiser.Net.Generated.Account.Logout;
using AdventureModeEnergy = ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy;
using ServerShutdownNotification = ElroRia.Hellraiser.Net.Generated.Maintenance.ServerShutdownNotification;

namespace ElroRia.Tests
{
	/// <summary>
	/// The account's jobs in the running program: the client's request or signal, the server
	/// stand-in's reply, the model or callback that changes.
	/// </summary>
	[Collection("Engine")]
	public class AccountJobTests
	{
		/// <summary>
		/// Send puts the request on the same signal the client's own commands use for outgoing
		/// messages; results come back only through callbacks, so callers must wait with RunUntil.
		/// </summary>
		internal static void Send(ISendProtoNetMessageVO pMessage)
		{
			GameStart.Get<SendProtoNetMessageSignal>().Dispatch(pMessage);
		}

		/// <summary>A message the server pushes, as the socket hands it to the client.</summary>
		internal static void Push(Commands pCommand, object pResponse)
		{
			MemoryStream lStream = new MemoryStream();
			// The non-generic serializer takes the contract from pResponse's runtime type, so any
			// generated Response class can be passed as a plain object.
			ProtoBuf.Serializer.NonGeneric.Serialize(lStream, pResponse);
			// The command enum is cast to its int id, which travels with the serialized bytes
			// exactly as a received message would.
			GameStart.Get<ServerResponseSignal>().Dispatch(new ServerMessageVO((int)pCommand, lStream.ToArray()));
		}

		/// <summary>A login the server refuses for a reason the client names no case for still ends in the fail callback.</summary>
		[Fact]
		public void ALoginRefusedForAnyOtherReasonReachesTheFailCallback()
		{
			GameStart.Online();
			// 0 marks "not called yet"; RunUntil stops on the first nonzero code the fail callback
			// reports.
			int lError = 0;
			GameStart.Get<AccountCallbacks>().LoginFailCallback.AddListener(pError => lError = pError);

			Push(Commands.Login, new ElroRia.Hellraiser.Net.Generated.Account.Login.Response { error = ErrorCodes.GENERAL_ERROR });
			// The assertion below runs only after the listener has fired.
			GameStart.RunUntil(() => lError != 0);

			Assert.Equal((int)ErrorCodes.GENERAL_ERROR, lError);
		}

		[Fact]
		public void ChangingThePasswordNeedsTheCurrentOneAndSavesTheNewOneLocally()
		{
			GameStart.Online();
			AccountDataVO lAccount = GameStart.Get<AccountDataModel>().AccountDataVo;
			AccountCallbacks lCallbacks = GameStart.Get<AccountCallbacks>();
			// -1 is the "not called yet" mark, so an answer carrying code 0 still ends the first
			// wait.
			int lError = -1;
			bool lChanged = false;
			lCallbacks.OnPasswordChangeErrorSignal.AddListener(pError => lError = pError);
			lCallbacks.OnPasswordChangeSuccessSignal.AddListener(() => lChanged = true);

			// Appending "x" makes the current password wrong, so this first request must end in
			// INVALID_PASSWORD; waiting on lError keeps the second request from going out before
			// this answer.
			Send(ChangePasswordServerCommand.CreateRequest(lAccount.Mail, lAccount.Password + "x", "new secret"));
			GameStart.RunUntil(() => lError != -1);
			Send(ChangePasswordServerCommand.CreateRequest(lAccount.Mail, lAccount.Password, "new secret"));
			GameStart.RunUntil(() => lChanged);

			Assert.Equal((int)ErrorCodes.INVALID_PASSWORD, lError);
			// The new password must reach both the in-memory account and the locally saved
			// preference.
			Assert.Equal("new secret", GameStart.Get<AccountDataModel>().AccountDataVo.Password);
			Assert.Equal("new secret", Things.Get<IAccountPreferenceModel>().GetString(EPreferenceKey.AccountPassword));
		}

		[Fact]
		public void SetCredentialsBecomeTheAccountsLoginAndAreValidated()
		{
			GameStart.Online();
			AccountCallbacks lCallbacks = GameStart.Get<AccountCallbacks>();
			// The "N" format gives 32 hex digits without dashes, so each run uses a mail address
			// no earlier run used.
			string lMail = "player" + Guid.NewGuid().ToString("N") + "@example.org";
			bool lSet = false;
			bool lValid = false;
			// OK serves as the "not failed yet" mark, since a failure reports some other code.
			ErrorCodes lInvalid = ErrorCodes.OK;
			lCallbacks.SetAccountCredentialsSuccessfull.AddListener(() => lSet = true);
			lCallbacks.ValidateAccountCredentialsSuccessfull.AddListener(() => lValid = true);
			lCallbacks.ValidateAccountCredentialsFailed.AddListener(pError => lInvalid = pError);

			// Each step below waits for its own callback: set, then a wrong password that must
			// fail, then the right one that must succeed.
			GameStart.Get<SetAccountCredentialsPreServerSignal>().Dispatch(new NewAccountCredentialsVO(lMail, "my password"));
			GameStart.RunUntil(() => lSet);
			Send(ValidateLoginCredentialsServerCommand.CreateRequest(lMail, "wrong password"));
			GameStart.RunUntil(() => lInvalid != ErrorCodes.OK);
			Send(ValidateLoginCredentialsServerCommand.CreateRequest(lMail, "my password"));
			GameStart.RunUntil(() => lValid);

			AccountDataVO lAccount = GameStart.Get<AccountDataModel>().AccountDataVo;
			Assert.Equal(lMail, lAccount.Mail);
			// Setting credentials must also mark the mail as chosen by the user.
			Assert.True(lAccount.HasUserSetMail);
			Assert.Equal(ErrorCodes.INVALID_PASSWORD, lInvalid);
		}

		[Fact]
		public void RenamingRefusesAnEmptyNameAndTheProfileShowsTheNewOne()
		{
			GameStart.Online();
			AccountCallbacks lCallbacks = GameStart.Get<AccountCallbacks>();
			ErrorCodes lError = ErrorCodes.OK;
			bool lRenamed = false;
			bool lProfile = false;
			lCallbacks.UpdateAccountDataFailCallback.AddListener(pError => lError = pError);
			lCallbacks.UpdateAccountDataSuccessCallback.AddListener(() => lRenamed = true);
			lCallbacks.GetPlayerProfilesSuccessCallback.AddListener(() => lProfile = true);

			// An empty name must be refused with NAME_EMPTY before the valid rename is tried.
			GameStart.Get<UpdateAccountDataPreServerSignal>().Dispatch(string.Empty);
			GameStart.RunUntil(() => lError != ErrorCodes.OK);
			GameStart.Get<UpdateAccountDataPreServerSignal>().Dispatch("Dagmar");
			GameStart.RunUntil(() => lRenamed);
			// The profile answer fills PlayerProfileModel, which the assertions compare with the
			// account's new name.
			Send(GetPlayerProfileServerCommand.CreateRequest(null));
			GameStart.RunUntil(() => lProfile);

			Assert.Equal(ErrorCodes.NAME_EMPTY, lError);
			Assert.Equal("Dagmar", GameStart.Get<AccountDataModel>().AccountDataVo.Name);
			Assert.Equal("Dagmar", GameStart.Get<PlayerProfileModel>().MyPlayerProfile.PlayerName);
			Assert.Equal(1, GameStart.Get<PlayerProfileModel>().MyPlayerProfile.PlayerLevel);
		}

		[Fact]
		public void LevelUpAndXpPushedByTheServerReachTheAccount()
		{
			GameStart.Online();
			AccountDataModel lAccount = GameStart.Get<AccountDataModel>();
			// -1 marks "not called yet" for both values, since the wait below needs both
			// callbacks.
			long lPreviousLevel = -1;
			long lXp = -1;
			// The callback's second argument is kept; the assertions expect 1 here while the model
			// holds 2, so it carries the level before the level-up.
			GameStart.Get<AccountCallbacks>().PlayerLevelUpSuccessCallback.AddListener((pRewards, pLevel) => lPreviousLevel = pLevel);
			// The listener ignores its popup argument and reads XP from the account model once the
			// XP message is handled.
			GameStart.Get<AccountCallbacks>().GetPlayerXPSuccessCallback.AddListener(pPopup => lXp = lAccount.XP);

			// Both messages are pushed before any frames run; the wait ends only when both
			// listeners have fired.
			Push(Commands.PlayerLevel, new PlayerLevel.Response { error = ErrorCodes.OK, level = 1, xp = 250 });
			Push(Commands.PlayerLevelUp, new PlayerLevelUp.Response { error = ErrorCodes.OK, newLevel = 2, rewards = new ObtainedProducts() });
			GameStart.RunUntil(() => lPreviousLevel != -1 && lXp != -1);

			Assert.Equal(250, lXp);
			Assert.Equal(1, lPreviousLevel);
			Assert.Equal(2, lAccount.PlayerLevel);
		}

		[Fact]
		public void FeedbackIsSentAndBlocksTheNextForAWhile()
		{
			GameStart.Online();
			int lBlocked = -1;
			GameStart.Get<AccountCallbacks>().OnFeedbackSuccessSent.AddListener(pSeconds => lBlocked = pSeconds);

			// The feedback body is the text, a blank line, then the client's version string.
			Send(FeedbackServerCommand.CreateRequest("Great game\n\n" + GameStart.Get<VersionsModel>().GetOptionsDialogVersion(), "en-US", 1));
			GameStart.RunUntil(() => lBlocked != -1);

			// The block length reported to the client must equal the server's constant.
			Assert.Equal(GameServer.Account.FEEDBACK_BLOCK_SECONDS, lBlocked);
		}

		[Fact]
		public void VersionCheckStoresTheServersVersionAndTheServersNoticesReachThePlayer()
		{
			GameStart.Online();
			// The server's assembly version must appear among the versions stored by the login's
			// version check.
			Assert.Contains(typeof(GameServer.Session).Assembly.GetName().Version.ToString(), GameStart.Get<VersionsModel>().CurrentServerVersions);
			ConnectionModel lConnection = GameStart.Get<ConnectionModel>();
			UIManager lUi = GameStart.Get<UIManager>();

			// A shutdown notice with 120 seconds left must set the connection's shutdown state and
			// show the maintenance overlay.
			Push(Commands.ServerShuttingDown, new ServerShutdownNotification.Response { error = ErrorCodes.OK, shutdownInProgress = true, timeLeftS = 120 });
			GameStart.RunUntil(() => lConnection.IsShutdownInProgress);
			Assert.Equal(120, lConnection.TimeLeftTillShutdownInSeconds);
			Assert.True(lUi.IsVisible(UiElementNames.SERVER_MAINTENANCE_NOTIFICATION_OVERLAY));

			// Logged in on another device: this session ends with the player's notice.
			Push(Commands.Logout, new Logout.Response { error = ErrorCodes.OK });
			// After a Logout push the connection must flag a session conflict, and an error popup
			// must show.
			GameStart.RunUntil(() => lConnection.SessionConflictDetected);
			Assert.True(lUi.IsVisible(UiElementNames.ERROR_POPUP));
		}

		[Fact]
		public void PreferencesSavedOnTheServerAreWhatItHandsBack()
		{
			GameStart.Online();
			IAccountPreferenceModel lPreferences = Things.Get<IAccountPreferenceModel>();
			bool lSaved = false;
			List<Property> lOnServer = null;
			GameStart.Get<AccountCallbacks>().OnSetPropertiesSuccessCallback.AddListener(() => lSaved = true);
			GameStart.Get<AccountCallbacks>().OnGetPropertiesCallback.AddListener(pProperties => lOnServer = pProperties);
			// The preferences finish their login sync before one of them is changed.
			GameStart.RunUntil(() => !lPreferences.IsSyncing);

			// The volume is changed locally, then the save signal sends the preferences to the
			// server.
			lPreferences.SetFloatWithSync(EPreferenceKey.MusicVolume, 0.25f);
			GameStart.Get<SavePreferencesOnServerPreServerSignal>().Dispatch();
			GameStart.RunUntil(() => lSaved);
			// What the client's login asks for on another device.
			Send(GetPropertiesServerCommand.CreateRequest());
			GameStart.RunUntil(() => lOnServer != null);

			// Compared as strings: the server must hand back the value text exactly as stored
			// locally.
			Assert.Equal(lPreferences.GetString(EPreferenceKey.MusicVolume, string.Empty, false), lOnServer.Find(pProperty => pProperty.key == EPreferenceKey.MusicVolume.ToString()).value);
			// 1f is returned only when the key is missing, so reading 0.25 proves the value was
			// stored.
			Assert.Equal(0.25f, lPreferences.GetFloat(EPreferenceKey.MusicVolume, 1f));
		}

		[Fact]
		public void RatingPromptsOnceForASummonTriggerUntilThePlayerDeclines()
		{
			GameStart.Online();
			RatingManager lRating = Things.Get<RatingManager>();

			// For the Gacha summon dialog a count of 2 does not trigger a prompt and 3 does.
			Assert.False(lRating.IsTriggerSummon(ESummonDialog.Gacha, 2));
			Assert.True(lRating.IsTriggerSummon(ESummonDialog.Gacha, 3));
			Assert.True(lRating.CanPromptRating());
			// Saving the trigger and the decline must turn off both that trigger and prompting as
			// a whole.
			lRating.SaveSummonTrigger(ESummonDialog.Gacha, 3);
			lRating.SavePrompt(RatingManager.NOT_PROMPT_ANYMORE);

			Assert.False(lRating.IsTriggerSummon(ESummonDialog.Gacha, 3));
			Assert.False(lRating.CanPromptRating());
		}

		[Fact]
		public void NotificationsTurnOnForANamedAccountAndRemindBeforeThePotionsAreFull()
		{
			GameStart.Online();
			NotificationManager lNotifications = GameStart.Get<NotificationManager>();
			// A fresh account starts with notifications not set.
			Assert.Equal(NotificationManager.EStatus.NotSet, lNotifications.NotificationStatus);

			GameStart.Get<UpdateAccountDataPreServerSignal>().Dispatch("Reminded");
			GameStart.RunUntil(() => lNotifications.NotificationStatus == NotificationManager.EStatus.Enabled);
			// 5 units, a cap of 60 and one unit every 300 seconds.
			Push(Commands.AdventureModeEnergy, new AdventureModeEnergy.Response { error = ErrorCodes.OK, energyUnits = 5, refillCap = 60, refillIntervalSeconds = 300 });
			GameStart.RunUntil(() => LocalNotifications.Scheduled.ContainsKey((int)ENotificationTrigger.PotionsFull));

			// The next unit in 300 s, then 54 more up to one below the cap.
			double lSeconds = (LocalNotifications.Scheduled[(int)ENotificationTrigger.PotionsFull].Key - DateTime.UtcNow).TotalSeconds;
			// The upper bound is 300 + 16200 = 16500 seconds; the lower bound, 16440, leaves 60
			// seconds for time spent between scheduling and reading the clock here.
			Assert.InRange(lSeconds, 300 + 54 * 300 - 60, 300 + 54 * 300);
		}

		[Fact]
		public void GooglePlayAndFacebookStandInsAnswerNotLoggedInAndNoOldAccountIsRestored()
		{
			GameStart.Online();
			string lGooglePlayError = null;
			int lFacebookError = 0;
			// OK marks "not failed yet" for the restore request.
			ErrorCodes lRestore = ErrorCodes.OK;
			GameStart.Get<AccountCallbacks>().GooglePlayAuthFailCallback.AddListener(pError => lGooglePlayError = pError);
			GameStart.Get<AccountCallbacks>().FacebookAuthFailCallback.AddListener(pError => lFacebookError = pError);
			GameStart.Get<AccountCallbacks>().OnAccountBindFailCallback.AddListener(pError => lRestore = pError);

			GameStart.Get<ConnectToGPServicesSignal>().Dispatch();
			GameStart.Get<ConnectToFacebookSignal>().Dispatch();
			// Restoring an older account: none is bound to the (nobody) Google Play player.
			Send(OverrideOldAccountServerCommand.CreateRequest(true));
			// The wait ends only when all three failure callbacks have fired.
			GameStart.RunUntil(() => lGooglePlayError != null && lFacebookError != 0 && lRestore != ErrorCodes.OK);

			Assert.Equal(ErrorCodes.OTHER_ACCOUNT_NOT_FOUND, lRestore);

			// The Facebook failure code must match, and no Facebook link may be saved locally.
			Assert.Equal(-27, lFacebookError);
			Assert.False(Things.Get<IAccountPreferenceModel>().GetBool(EPreferenceKey.IsLinkedWithFacebook));
		}
	}
}
