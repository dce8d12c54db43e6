/*
 * Exercises the game's alliance features end to end in the running client: founding, leaving,
 * chat, member and leaderboard queries, season rewards, settings, joining, applying, and pushed
 * alliance news. Each test starts with GameStart.Online and registers listeners on
 * AccountCallbacks for the success or failure it expects. It then sends requests through
 * AccountJobTests.Send, pushes server messages with AccountJobTests.Push, or taps the UI through
 * Taps. GameStart.RunUntil pumps the game until flags set by those listeners turn true, and only
 * then does the test assert on the AllianceModel. Most tests end with Leave, so the account is
 * left with no alliance. The shared helpers (Found, Leave, View, Text, TapTheSeasonsIcon,
 * AnotherPlayerJoins) carry the request-and-wait pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceChatDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.JoinAllianceDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.AccountHandling.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Start;
using TMPro;
using UnityEngine;
using Opencoding.CommandHandlerSystem;
using Xunit;
using Random = System.Random;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ChatMessage = ElroRia.Hellraiser.Account.Models.Chat.AllianceChatMessage;
using AllianceApplicationResolution = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceApplicationResolution;
using AllianceMemberJoined = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberJoined;
using AllianceMemberLeft = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberLeft;
using AllianceMemberOnline = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceMemberOnline;
using AllianceSeasonEvent = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent;
using ChangeAllianceMemberRole = ElroRia.Hellraiser.Net.Generated.Alliance.ChangeAllianceMemberRole;
using JoinAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.JoinAlliance;
using Login = ElroRia.Hellraiser.Net.Generated.Account.Login;
using Register = ElroRia.Hellraiser.Net.Generated.Account.Register;
using ElroRia.Hellraiser.UserInterfaces.Popups.AllianceSeasonReward;

namespace ElroRia.Tests
{
	/// <summary>
	/// The alliance's jobs in the running program, against the alliances the server stand-in keeps
	/// for all its accounts.
	/// </summary>
	[Collection("Engine")]
	public class AllianceJobTests
	{
		/// <summary>
		/// Resolved through GameStart on every access, so a listener always attaches to whatever
		/// AccountCallbacks instance GameStart currently returns.
		/// </summary>
		private static AccountCallbacks Callbacks
		{
			get { return GameStart.Get<AccountCallbacks>(); }
		}

		/// <summary>
		/// Read through AccountDataModel on every access, so assertions see the alliance state of
		/// the account that is current at that moment.
		/// </summary>
		private static AllianceModel Alliance
		{
			get { return GameStart.Get<AccountDataModel>().AllianceModel; }
		}

		/// <summary>The player founds an alliance with the hard currency a new account starts with.</summary>
		private static string Found(AllianceAccessType pAccess)
		{
			// Format "N" yields 32 hex digits without hyphens, and the first 8 make the name
			// unique, e.g. "Iron 3f2a9c1b". Other tests rely on index 5 being the first hex digit
			// and on Substring(5) being the 8-digit suffix.
			string lName = "Iron " + Guid.NewGuid().ToString("N").Substring(0, 8);
			bool lCreated = false;
			// The listener is attached before the request is sent, so a success handled during the
			// next pump cannot be missed.
			Callbacks.OnCreateAllianceSuccessCallback.AddListener(() => lCreated = true);
			// Arguments, in order: the access type, a description, the language "en-US", the
			// generated name, 0, and an empty crest.
			AccountJobTests.Send(CreateAllianceServerCommand.CreateRequest(pAccess, "We hold the line", "en-US", lName, 0, new AllianceCrestVO()));
			// Found returns only after the creation success callback has fired, so callers can
			// read Alliance right away.
			GameStart.RunUntil(() => lCreated);
			return lName;
		}

		/// <summary>The next start is another player: a new account on a new server, where the alliances stay.</summary>
		private static void HandOverToAnotherPlayer()
		{
			GameStart.Online();
		}

		private static UUID NewId()
		{
			// Two random 64-bit halves make an id that matches no alliance, player or application
			// in practice. Tests use it to provoke not-found errors.
			return new UUID(Random.Shared.NextInt64(), Random.Shared.NextInt64());
		}

		private static void Leave()
		{
			bool lLeft = false;
			// Same pattern as Found: listen first, send, then pump until the leave success
			// arrives.
			Callbacks.OnLeaveAllianceSuccessCallback.AddListener(() => lLeft = true);
			AccountJobTests.Send(LeaveAllianceServerCommand.CreateRequest());
			GameStart.RunUntil(() => lLeft);
		}

		[Fact]
		public void FoundingNeedsTheHardCurrencyAndMakesThePlayerTheLeader()
		{
			GameStart.Online();
			ErrorCodes lRefused = ErrorCodes.OK;
			Callbacks.OnCreateAllianceFailureCallback.AddListener((pError, pDetails) => lRefused = pError);

			string lName = Found(AllianceAccessType.open);
			Assert.Equal(lName, Alliance.Name);
			// The expected tag is "I" plus the upper-cased first hex digit of the suffix. For
			// example, "Iron 3f2a9c1b" gives "I3" and "Iron a10b..." gives "IA".
			Assert.Equal("I" + lName[5].ToString().ToUpperInvariant(), Alliance.Tag);
			Assert.Equal(AllianceMemberStatus.member, Alliance.Status);
			Assert.Equal(GameServer.Alliance.LEADER_ROLE_ID, Alliance.RoleID);
			// The founder is the only member right after founding.
			Assert.Single(Alliance.MemberList);
			Leave();
			// After leaving, the model's status drops back to none. The second request below is
			// then made by the same account, with less hard currency left.
			Assert.Equal(AllianceMemberStatus.none, Alliance.Status);

			// The start's hard currency is spent: a second alliance costs more than is left.
			AccountJobTests.Send(CreateAllianceServerCommand.CreateRequest(AllianceAccessType.open, "Poor", "en-US", "Poor " + Guid.NewGuid(), 0, new AllianceCrestVO()));
			// Only the failure callback is awaited here. No success listener for this second
			// founding is checked.
			GameStart.RunUntil(() => lRefused != ErrorCodes.OK);
			Assert.Equal(ErrorCodes.NOT_ENOUGH_CURRENCY_HARD1, lRefused);
		}

		[Fact]
		public void MembersChatLoadTheirAllianceAndSeeItRanked()
		{
			// All five requests below go out before a single wait, so the order in which their
			// responses arrive does not matter.
			GameStart.Online();
			string lName = Found(AllianceAccessType.open);
			List<AllianceMemberVO> lMembers = null;
			List<AllianceRankingEntry> lRanking = null;
			List<AllianceRankingEntry> lPrevious = null;
			ErrorCodes lNoRewards = ErrorCodes.OK;
			Callbacks.OnGetAllianceMembersSuccessCallback.AddListener(pMembers => lMembers = pMembers);
			// The leaderboard callback passes three lists. This test keeps the third (pMine),
			// whose first row must be the new alliance, while the previous-season listener keeps
			// the first (pEntries).
			Callbacks.AllianceLeaderboardSuccessCallback.AddListener((pEntries, pTop, pMine) => lRanking = pMine);
			Callbacks.AlliancePreviousSeasonLeaderboardSuccessCallback.AddListener((pEntries, pTop, pMine) => lPrevious = pEntries);
			Callbacks.AllianceClaimRewardsFailureCallback.AddListener(pError => lNoRewards = pError);

			// The "chat" console command sends the rest of the line as an alliance chat message.
			CommandHandlers.Execute("chat Hello alliance");
			AccountJobTests.Send(GetMyAllianceInfoServerCommand.CreateRequest());
			AccountJobTests.Send(GetAllianceLeaderboardServerCommand.CreateRequest());
			AccountJobTests.Send(GetAlliancePreviousSeasonLeaderboardServerCommand.CreateRequest());
			AccountJobTests.Send(ClaimAllianceSeasonRewardsServerCommand.CreateRequest());
			GameStart.RunUntil(() => Alliance.ChatModel.Messages.Count > 0 && lMembers != null && lRanking != null && lPrevious != null && lNoRewards != ErrorCodes.OK);

			Assert.Equal("Hello alliance", ((ChatMessage)Alliance.ChatModel.Messages[0]).text);
			Assert.Equal(GameStart.Get<AccountDataModel>().ID, Assert.Single(lMembers).PlayerId);
			Assert.Equal(lName, lRanking[0].name);
			Assert.Contains(lPrevious, pEntry => pEntry.name == lName);
			// A freshly founded alliance has earned no points, so claiming season rewards fails
			// with this code.
			Assert.Equal(ErrorCodes.NOT_ENOUGH_ALLIANCE_POINTS, lNoRewards);
			Leave();
		}

		/// <summary>The view pName of the UIManager, once it is initialized.</summary>
		private static T View<T>(UIAssetDescriptionVO pName) where T : AViewController
		{
			// The assignment inside the lambda keeps the latest lookup. The loop ends only once a
			// view of type T exists under that name and reports IsInitialized. A view that never
			// appears keeps RunUntil looping.
			UIManager lUi = GameStart.Get<UIManager>();
			T lView = null;
			GameStart.RunUntil(() => (lView = lUi.GetUIView<T>(pName)) != null && lView.IsInitialized);
			return lView;
		}

		private static string Text(Component pPart, string pPath)
		{
			// transform.Find takes a slash-separated child path relative to pPart. If nothing
			// matches, it returns null and GetComponent then throws.
			return pPart.transform.Find(pPath).GetComponent<TextMeshProUGUI>().text;
		}

		[Fact]
		public void TheSeasonsIconShowsAMemberTheAllianceInfoWithItsMembers()
		{
			GameStart.Online();
			// Brings the game to the Home screen, where the alliance widget and the season icon
			// live.
			GameStart.FirstBattleToHome();
			string lName = Found(AllianceAccessType.open);
			// Same season push that TapTheSeasonsIcon sends again before tapping.
			AccountJobTests.Push(Commands.AllianceSeasonEvent, new AllianceSeasonEvent.Response { error = ErrorCodes.OK, eventId = 7, remainingTime = 600, duration = 86400, eventParams = "{\"maxMembersToReward\":10,\"countdownSeconds\":3600}" });
			// The season's icon on Home, tapped by a member.
			TapTheSeasonsIcon();
			AllianceInfoDialog lDialog = View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG);
			Transform lMembers = lDialog.transform.Find("memberListContainer");
			// The member rows are built after the dialog initializes, so the test waits for at
			// least one row before reading it.
			GameStart.RunUntil(() => lMembers.childCount > 0);

			Assert.Equal(lName, Text(lDialog.GetComponentInChildren<AllianceInfoWidget>(), "allianceNameTextField"));
			// Assert.Single fails unless exactly one member row exists, which is the founder.
			AllianceMemberInfoWidget lMember = Assert.Single(lMembers.GetComponentsInChildren<AllianceMemberInfoWidget>());
			Assert.Equal(Alliance.MemberList[0].PlayerName, Text(lMember, "nameTextField"));
			Leave();
		}

		/// <summary>
		/// The join dialog's create tab, tapped and typed as a player does, founds the alliance in the
		/// language picked there; the member's alliance button on Home then shows its info.
		/// </summary>
		[Fact]
		public void TheCreateTabFoundsInThePickedLanguageAndHomeShowsTheMemberItsInfo()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			bool lCreated = false;
			Callbacks.OnCreateAllianceSuccessCallback.AddListener(() => lCreated = true);
			Taps.Click("AllianceHomePanelWidget");
			View<JoinAllianceDialog>(UiElementNames.JOIN_ALLIANCE_DIALOG);
			Taps.Click("myButtonPrefab(Clone)#2");
			string lName = "Iron " + Guid.NewGuid().ToString("N").Substring(0, 8);
			// The first input field takes the name and the one Taps names "tmpInputField#2" takes
			// the description.
			Taps.Type("tmpInputField", lName);
			Taps.Type("tmpInputField#2", "We hold the line");
			Taps.Click("languageButton#4");
			Taps.Click("ButtonCreateAlliance");
			GameStart.RunUntil(() => lCreated);
			// The language is checked on the model after creation. The button Taps names
			// "languageButton#4" must therefore be the one that yields "de-DE".
			Assert.Equal("de-DE", Alliance.AllianceBasicData.Language);

			Taps.Click("AllianceHomePanelWidget");
			AllianceInfoDialog lDialog = View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG);
			Assert.Equal(lName, Text(lDialog.GetComponentInChildren<AllianceInfoWidget>(), "allianceNameTextField"));
			Leave();
		}

		/// <summary>A season that ends soon, pushed: its icon on Home, tapped once initialized.</summary>
		private static void TapTheSeasonsIcon()
		{
			// Pushed season values: event id 7, 600 seconds remaining out of 86400, and
			// eventParams whose maxMembersToReward 10 later becomes AmountOfMembersToBeRewarded.
			AccountJobTests.Push(Commands.AllianceSeasonEvent, new AllianceSeasonEvent.Response { error = ErrorCodes.OK, eventId = 7, remainingTime = 600, duration = 86400, eventParams = "{\"maxMembersToReward\":10,\"countdownSeconds\":3600}" });
			// The null-conditional keeps this false while the icon does not exist yet. The tap
			// waits until its SpecialOfferIcon is initialized.
			GameStart.RunUntil(() => GameObject.Find("AllianceSeasonIcon")?.GetComponent<SpecialOfferIcon>().IsInitialized == true);
			Taps.Click("AllianceSeasonIcon");
		}

		/// <summary>Another player on a connection of its own, sending what its client would: it registers, logs in and joins the alliance.</summary>
		private static void AnotherPlayerJoins(string pName, UUID pAlliance)
		{
			// The session is built with its own new AccountStore. The join must still reach the
			// alliance the running client founded, since the leader's member list later shows two
			// rows.
			GameServer.Session lSession = new GameServer.Session(99, new GameServer.AccountStore(), null);
			foreach ((Commands lCommand, object lRequest) in new (Commands, object)[] { (Commands.Register, new Register.Request { mail = pName + "@example.com", password = "secret", name = pName }), (Commands.Login, new Login.Request { mail = pName + "@example.com", password = "secret" }), (Commands.JoinAlliance, new JoinAlliance.Request { allianceId = pAlliance.ToServer() }) })
			{
				System.IO.MemoryStream lStream = new System.IO.MemoryStream();
				// The non-generic protobuf-net Serialize writes lRequest by its runtime type. The
				// bytes are then framed with the command's number and handled synchronously, and
				// no response is read back.
				ProtoBuf.Serializer.NonGeneric.Serialize(lStream, lRequest);
				lSession.Handle(new GameServer.Frame((int)lCommand, lStream.ToArray()));
			}
		}

		[Fact]
		public void AnAlliancesLeaderboardRowOpensItsInfo()
		{
			GameStart.Online();
			string lName = Found(AllianceAccessType.open);
			// From here on, the client is a different player who is in no alliance, so the season
			// icon leads to the leaderboard rather than to alliance info.
			HandOverToAnotherPlayer();
			GameStart.FirstBattleToHome();

			// Out of an alliance, the season's icon opens the leaderboard, whose rows are the alliances.
			TapTheSeasonsIcon();
			LeaderboardAllianceEntry lRow = null;
			// Rows fill in asynchronously. The loop waits for the row whose name text equals the
			// founded alliance's name, which is unique thanks to its GUID suffix.
			GameStart.RunUntil(() => (lRow = UnityEngine.Object.FindObjectsOfType<LeaderboardAllianceEntry>().FirstOrDefault(e => Text(e, "txtAllianceName") == lName)) != null);
			// The row's button is invoked directly instead of through Taps, since the row was
			// located by its text.
			lRow.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			AllianceInfoDialog lDialog = View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG);
			Assert.Equal(lName, Text(lDialog.GetComponentInChildren<AllianceInfoWidget>(), "allianceNameTextField"));
		}

		[Fact]
		public void AProposalThatTheClientMadeUpOpensAndIsFoundedFree()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			ErrorCodes lMembersFailed = ErrorCodes.OK;
			Callbacks.OnGetAllianceMembersFailureCallback.AddListener(pError => lMembersFailed = pError);
			long lHardCurrency = GameStart.Get<CashModel>().GetAmount(GameServer.Account.CREATE_ALLIANCE_CURRENCY_ID);

			List<AllianceBasicDataVO> lProposals = null;
			Callbacks.OnGetRecommendedAlliancesSuccessCallback.AddListener(pAlliances => lProposals = pAlliances);

			Taps.Click("AllianceHomePanelWidget");
			View<JoinAllianceDialog>(UiElementNames.JOIN_ALLIANCE_DIALOG);
			// The join dialog's first tab button requests the recommended alliances, which fills
			// lProposals.
			Taps.Click("myButtonPrefab(Clone)");
			GameStart.RunUntil(() => lProposals != null);
			string lMadeUp = lProposals.Last(pAlliance => pAlliance.IsAutoGenerated).Name;
			GameStart.RunUntil(() => UnityEngine.Object.FindObjectsOfType<ShortAllianceInfoEntry>().Any(e => Text(e, "allianceNameTextField") == lMadeUp));
			// The entry is looked up again by its name text, and its child button is invoked to
			// open the alliance's info.
			UnityEngine.Object.FindObjectsOfType<ShortAllianceInfoEntry>().First(e => Text(e, "allianceNameTextField") == lMadeUp).GetComponentInChildren<UnityEngine.UI.Button>().onClick.Invoke();
			View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG);
			Taps.Click("JoinButton");
			GameStart.RunUntil(() => Alliance.Status == AllianceMemberStatus.member);

			// Joining a generated alliance must load its members without the members request
			// failing.
			Assert.Equal(ErrorCodes.OK, lMembersFailed);
			Assert.Equal(lHardCurrency, GameStart.Get<CashModel>().GetAmount(GameServer.Account.CREATE_ALLIANCE_CURRENCY_ID));
			Leave();
		}

		[Fact]
		public void TheLeaderVisitsAndKicksAMemberFromItsOptions()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			Found(AllianceAccessType.open);
			// The second player joins the alliance by the id of the one just founded.
			AnotherPlayerJoins("Ally", Alliance.DataBaseID);
			bool lKicked = false;
			bool lVisited = false;
			Callbacks.OnKickAllianceMemberSuccessCallback.AddListener(() => lKicked = true);
			GameStart.Get<CollectionMapCallbacks>().GetCollectionMapVisitorSuccess.AddListener(() => lVisited = true);

			TapTheSeasonsIcon();
			Transform lMembers = View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG).transform.Find("memberListContainer");
			// Two rows are expected: the leader and "Ally".
			GameStart.RunUntil(() => lMembers.childCount == 2);
			// Single throws unless exactly one row carries the name "Ally". Tapping that row's
			// button opens the member options widget.
			lMembers.GetComponentsInChildren<AllianceMemberInfoWidget>().Single(m => Text(m, "nameTextField") == "Ally").transform.Find("button").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			// The options as the dialog lists them: visit, kick.
			Transform lOptions = UnityEngine.Object.FindObjectOfType<MemberManagementOptionsWidget>().transform.Find("contentAnchor");
			// Only active children count, so index 0 is the first option shown (visit) and index 1
			// the second (kick). The lambda looks the children up again on each call.
			Func<int, UnityEngine.UI.Button> lOption = pIndex => lOptions.Cast<Transform>().Where(pEntry => pEntry.gameObject.activeSelf).ElementAt(pIndex).Find("languageButton").GetComponent<UnityEngine.UI.Button>();
			lOption(0).onClick.Invoke();
			GameStart.RunUntil(() => lVisited);
			// The visited profile must be the one registered in AnotherPlayerJoins.
			Assert.Equal("Ally", GameStart.Get<PlayerProfileModel>().VisitorPlayerProfile.PlayerName);
			lOption(1).onClick.Invoke();
			// The test waits for both the kick success and the member list shrinking back to the
			// leader's row.
			GameStart.RunUntil(() => lKicked && lMembers.childCount == 1);

			Assert.Single(Alliance.MemberList);
			Leave();
		}

		[Fact]
		public void TheSeasonsEndRewardsTheMembersWhoClaimTheirOmens()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			Found(AllianceAccessType.open);
			bool lClaimed = false;
			Callbacks.AllianceClaimRewardsSuccessCallback.AddListener(pRewards => lClaimed = true);

			// The server's season runs out; the client asks for its rewards, and Home's alliance widget shows them.
			GameServer.AllianceSeason.Start = DateTime.UtcNow.AddSeconds(-GameServer.AllianceSeason.Seconds);
			AccountJobTests.Send(GetAvailableSeasonRewardsServerCommand.CreateRequest());
			// The client only holds waiting awards after the available-rewards response has been
			// handled.
			GameStart.RunUntil(() => Alliance.HasWaitingAwards());
			// With awards waiting, Home's alliance widget opens the season reward popup instead of
			// the info dialog.
			Taps.Click("AllianceHomePanelWidget");
			AllianceSeasonRewardPopup lPopup = View<AllianceSeasonRewardPopup>(UiElementNames.ALLIANCE_SEASON_REWARD_POPUP);
			// The founder is the only member, so the popup's ranking entry shows the name of
			// MemberList[0].
			Assert.Equal(Alliance.MemberList[0].PlayerName, Text(lPopup.GetComponentInChildren<SeasonEndRankingEntry>(), "txtName"));
			Taps.Click("NextSeasonButton");
			// The claim is awaited through both the success callback and the omens currency
			// reaching at least 100.
			GameStart.RunUntil(() => lClaimed && GameStart.Get<CashModel>().GetAmount(GameServer.AllianceSeason.OMENS_CURRENCY_ID) >= 100);

			// Claiming clears the waiting awards from the model.
			Assert.False(Alliance.HasWaitingAwards());
			Leave();
		}

		[Fact]
		public void TheChatDialogListsTheAlliancesMessagesAndSendsATypedOne()
		{
			GameStart.Online();
			GameStart.FirstBattleToHome();
			Found(AllianceAccessType.open);
			CommandHandlers.Execute("chat Hello alliance");
			// The message must be in the model before the dialog opens, so the dialog can list it
			// on open.
			GameStart.RunUntil(() => Alliance.ChatModel.Messages.Count == 1);

			// The status bar's chat notification opens the chat.
			Taps.Click("AllianceChatNotificationWidget");
			AllianceChatDialog lChat = View<AllianceChatDialog>(UiElementNames.ALLIANCE_CHAT_DIALOG);
			Transform lMessages = lChat.transform.Find("messageContainer");
			// Single fails unless the dialog lists exactly the one message sent above.
			Assert.Equal("Hello alliance", Text(Assert.Single(lMessages.GetComponentsInChildren<ChatMessageEntry>()), "messageTxt"));

			lChat.transform.Find("messageInputField").GetComponent<TMP_InputField>().text = " Well met ";
			Taps.Click("SendButton");
			// The new message appears as a second child of the container.
			GameStart.RunUntil(() => lMessages.childCount == 2);
			Assert.Equal("Well met", Text(lMessages.GetChild(1), "messageTxt"));
			Leave();
		}

		[Fact]
		public void TheLeaderChangesTheSettingsAndFindsNoApplicationOrMemberToResolveOrKick()
		{
			GameStart.Online();
			Found(AllianceAccessType.open);
			bool lUpdated = false;
			List<AllianceApplication> lApplications = null;
			ErrorCodes lKick = ErrorCodes.OK;
			ErrorCodes lResolve = ErrorCodes.OK;
			Callbacks.OnUpdateAllianceSettingsSuccessCallback.AddListener(() => lUpdated = true);
			Callbacks.OnGetPendingAllianceApplicationsSuccessCallback.AddListener(pApplications => lApplications = pApplications);
			Callbacks.OnKickAllianceMemberFailureCallback.AddListener(pError => lKick = pError);
			Callbacks.OnResolveAllianceApplicationFailureCallback.AddListener(pError => lResolve = pError);

			// Arguments: the alliance id, closed access, the unchanged name, a new description,
			// "de-DE" and 10. In the rename test the last position takes MinInfamy.
			AccountJobTests.Send(UpdateAllianceSettingsServerCommand.CreateRequest(Alliance.DataBaseID, AllianceAccessType.closed, Alliance.Name, "Closed now", "de-DE", 10));
			AccountJobTests.Send(GetPendingAllianceApplicationsServerCommand.CreateRequest());
			// A random id belongs to no member, so the kick fails with PLAYER_NOT_FOUND.
			AccountJobTests.Send(KickAllianceMemberServerCommand.CreateRequest(NewId()));
			// A random id has no pending application, so resolving it fails with NO_JOIN_REQUEST.
			AccountJobTests.Send(ResolveAllianceApplicationServerCommand.CreateRequest(NewId(), true));
			GameStart.RunUntil(() => lUpdated && lApplications != null && lKick != ErrorCodes.OK && lResolve != ErrorCodes.OK);

			Assert.Equal(AllianceAccessType.closed, Alliance.AccessType);
			Assert.Equal("Closed now", Alliance.Description);
			// An alliance that was open until now has no pending applications, so the list arrives
			// empty rather than null.
			Assert.Empty(lApplications);
			Assert.Equal(ErrorCodes.PLAYER_NOT_FOUND, lKick);
			Assert.Equal(ErrorCodes.NO_JOIN_REQUEST, lResolve);
			Leave();
		}

		/// <summary>The leader renames the alliance: the alliance then goes by the new name.</summary>
		[Fact]
		public void TheLeaderRenamesTheAlliance()
		{
			GameStart.Online();
			Found(AllianceAccessType.open);
			string lNewName = "Stone " + Guid.NewGuid().ToString("N").Substring(0, 8);
			bool lUpdated = false;
			Callbacks.OnUpdateAllianceSettingsSuccessCallback.AddListener(() => lUpdated = true);

			// Every setting except the name is passed back from the model unchanged, so only the
			// name differs afterwards.
			AccountJobTests.Send(UpdateAllianceSettingsServerCommand.CreateRequest(Alliance.DataBaseID, Alliance.AccessType, lNewName, Alliance.Description, Alliance.Language, Alliance.MinInfamy));
			GameStart.RunUntil(() => lUpdated);

			Assert.Equal(lNewName, Alliance.Name);
			Leave();
		}

		[Fact]
		public void AnotherPlayerFindsAnOpenAllianceJoinsAndLeavesIt()
		{
			GameStart.Online();
			string lName = Found(AllianceAccessType.open);
			HandOverToAnotherPlayer();
			GameStart.FirstBattleToHome();
			List<AllianceBasicDataVO> lRecommended = null;
			List<AllianceBasicDataVO> lFound = null;
			AllianceBasicDataVO lInfo = null;
			bool lJoined = false;
			Callbacks.OnGetRecommendedAlliancesSuccessCallback.AddListener(pAlliances => lRecommended = pAlliances);
			Callbacks.OnAllianceSearchSuccessCallback.AddListener(pAlliances => lFound = pAlliances);
			Callbacks.OnGetAllianceInfoSuccessCallback.AddListener(pAlliance => lInfo = pAlliance);
			Callbacks.OnJoinAllianceSuccessCallback.AddListener(() => lJoined = true);

			// The request asks for "en-US", the language Found used, so the founded alliance
			// should appear among the recommendations.
			AccountJobTests.Send(GetRecommendedAlliancesServerCommand.CreateRequest("en-US"));
			// The join dialog's search tab: its button opens the device's keyboard, whose typed text is searched.
			Taps.Click("AllianceHomePanelWidget");
			View<JoinAllianceDialog>(UiElementNames.JOIN_ALLIANCE_DIALOG);
			Taps.Click("searchButton");
			// Substring(5) drops "Iron " and searches for the 8 hex digits alone, e.g. "3f2a9c1b".
			Taps.Type("searchField", lName.Substring(5));
			GameStart.RunUntil(() => lRecommended != null && lFound != null);
			// The first search result is taken as the founded alliance, since its suffix is
			// unique.
			AccountJobTests.Send(GetAllianceInfoServerCommand.CreateRequest(lFound[0].DataBaseID));
			AccountJobTests.Send(JoinAllianceServerCommand.CreateRequest(lFound[0].DataBaseID, EAllianceInfoClickSource.SearchAllianceList));
			GameStart.RunUntil(() => lInfo != null && lJoined);

			Assert.Contains(lRecommended, pAlliance => pAlliance.Name == lName);
			Assert.Equal(lName, lInfo.Name);
			Assert.Equal(AllianceMemberStatus.member, Alliance.Status);
			// Two members: the founder and this player.
			Assert.Equal(2, Alliance.MemberList.Count);
			// A joiner gets the member role, unlike the founder, who got LEADER_ROLE_ID.
			Assert.Equal(GameServer.Alliance.MEMBER_ROLE_ID, Alliance.RoleID);
			Leave();
		}

		[Fact]
		public void AnotherPlayerAppliesToAClosedAllianceAndAnUnknownOneIsNotFound()
		{
			GameStart.Online();
			string lName = Found(AllianceAccessType.closed);
			// The id is saved before the hand-over, because afterwards the Alliance model belongs
			// to the new account.
			UUID lId = Alliance.DataBaseID;
			HandOverToAnotherPlayer();
			GameStart.FirstBattleToHome();
			int lJoined = 0;
			ErrorCodes lUnknown = ErrorCodes.OK;
			Callbacks.OnJoinAllianceSuccessCallback.AddListener(() => lJoined++);
			Callbacks.OnJoinAllianceFailureCallback.AddListener(pError => lUnknown = pError);

			AccountJobTests.Send(JoinAllianceServerCommand.CreateRequest(NewId(), EAllianceInfoClickSource.SearchAllianceList));
			// The unknown id is tried first. Its failure is awaited before the real application is
			// sent.
			GameStart.RunUntil(() => lUnknown != ErrorCodes.OK);
			AccountJobTests.Send(JoinAllianceServerCommand.CreateRequest(lId, EAllianceInfoClickSource.AllianceProposals));
			// For a closed alliance, the join success callback fires for an application that is
			// only pending.
			GameStart.RunUntil(() => lJoined == 1);

			Assert.Equal(ErrorCodes.ALLIANCE_NOT_FOUND, lUnknown);
			Assert.Equal(AllianceMemberStatus.applied, Alliance.Status);
			// An applicant is not a member, so the model's member list stays empty.
			Assert.Empty(Alliance.MemberList);

			// Home's alliance widget shows the applicant the alliance, whose cancel button takes the application back.
			Taps.Click("AllianceHomePanelWidget");
			AllianceInfoDialog lDialog = View<AllianceInfoDialog>(UiElementNames.ALLIANCE_INFO_DIALOG);
			Assert.Equal(lName, Text(lDialog.GetComponentInChildren<AllianceInfoWidget>(), "allianceNameTextField"));
			// For an applicant, the leave button takes the application back. It goes through a
			// confirmation popup whose OK button triggers it.
			Taps.Click("LeaveButton");
			View<GenericPopup>(UiElementNames.GENERIC_POPUP);
			Taps.Click("OkButton");
			GameStart.RunUntil(() => Alliance.Status == AllianceMemberStatus.none);
		}

		[Fact]
		public void PushedAllianceNewsAndTheSeasonEventReachTheModels()
		{
			GameStart.Online();
			UUID lAlly = NewId();
			// The pushed alliance info that the accepted application below carries.
			AllianceBasicData lInfo = new AllianceBasicData { id = NewId().ToServer(), name = "Took me in", tag = "TMI" };

			// An accepted resolution with alliance info and role 2 makes this account a member of
			// "Took me in".
			AccountJobTests.Push(Commands.AllianceApplicationResolution, new AllianceApplicationResolution.Response { error = ErrorCodes.OK, accepted = true, allianceInfo = lInfo, roleId = 2 });
			AccountJobTests.Push(Commands.AllianceMemberJoined, new AllianceMemberJoined.Response { error = ErrorCodes.OK, member = new AllianceMember { playerId = lAlly.ToServer(), name = "Ally", roleId = 2 } });
			AccountJobTests.Push(Commands.AllianceMemberOnline, new AllianceMemberOnline.Response { error = ErrorCodes.OK, playerId = lAlly.ToServer(), isOnline = true });
			AccountJobTests.Push(Commands.ChangeAllianceMemberRole, new ChangeAllianceMemberRole.Response { error = ErrorCodes.OK, playerId = lAlly.ToServer(), roleId = 1 });
			// The wait ends once the online push has made exactly one member count as online.
			GameStart.RunUntil(() => Alliance.OnlineMemberCount == 1);
			Assert.Equal("Took me in", Alliance.Name);
			Assert.Equal(AllianceMemberStatus.member, Alliance.Status);
			Assert.Equal(1, Alliance.GetMember(lAlly).RoleId);

			AccountJobTests.Push(Commands.AllianceMemberLeft, new AllianceMemberLeft.Response { error = ErrorCodes.OK, playerId = lAlly.ToServer() });
			AccountJobTests.Push(Commands.AllianceSeasonEvent, new AllianceSeasonEvent.Response { error = ErrorCodes.OK, eventId = 7, remainingTime = 600, duration = 86400, eventParams = "{\"maxMembersToReward\":10,\"countdownSeconds\":3600}" });
			// Both effects are awaited together: the member list emptied by the left push, and the
			// season offer added by the season push.
			GameStart.RunUntil(() => Alliance.MemberList.Count == 0 && GameStart.Get<SpecialOffersModel>().Offers.OfType<AllianceCurrentSeason>().Any());
			// The offer's id comes from the pushed eventId 7, and its member count comes from
			// maxMembersToReward 10 in eventParams.
			AllianceCurrentSeason lSeason = Assert.Single(GameStart.Get<SpecialOffersModel>().Offers.OfType<AllianceCurrentSeason>(), pSeason => pSeason.OfferId == 7);
			Assert.Equal(10, lSeason.AmountOfMembersToBeRewarded);
		}
	}
}
