// Stand-in for the game server: the replies for the account's and the social side's requests (profile, alliances, feedback, ...), from the request and the account's
// state. Null for a command that this part does not answer.
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ChangePassword = ElroRia.Hellraiser.Net.Generated.Account.ChangePassword;
using SetAccountCredentials = ElroRia.Hellraiser.Net.Generated.Account.SetAccountCredentials;
using ValidateLogin = ElroRia.Hellraiser.Net.Generated.Account.ValidateLogin;
using UpdateAccountData = ElroRia.Hellraiser.Net.Generated.Account.UpdateAccountData;
using AndroidLogin = ElroRia.Hellraiser.Net.Generated.Account.AndroidLogin;
using OverrideOldAccount = ElroRia.Hellraiser.Net.Generated.Account.OverrideOldAccount;
using PlayerProfileMessage = ElroRia.Hellraiser.Net.Generated.Account.PlayerProfile;
using Feedback = ElroRia.Hellraiser.Net.Generated.Account.Feedback;
using CreateAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using GetAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceInfo;
using GetAllianceMembers = ElroRia.Hellraiser.Net.Generated.Alliance.GetAllianceMembers;
using GetMyAllianceInfo = ElroRia.Hellraiser.Net.Generated.Alliance.GetMyAllianceInfo;
using GetPendingAllianceApplications = ElroRia.Hellraiser.Net.Generated.Alliance.GetPendingAllianceApplications;
using GetRecommendedAlliances = ElroRia.Hellraiser.Net.Generated.Alliance.GetRecommendedAlliances;
using JoinAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.JoinAlliance;
using KickAllianceMember = ElroRia.Hellraiser.Net.Generated.Alliance.KickAllianceMember;
using LeaveAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.LeaveAlliance;
using ResolveAllianceApplication = ElroRia.Hellraiser.Net.Generated.Alliance.ResolveAllianceApplication;
using SerchForAlliance = ElroRia.Hellraiser.Net.Generated.Alliance.SerchForAlliance;
using UpdateAllianceSettings = ElroRia.Hellraiser.Net.Generated.Alliance.UpdateAllianceSettings;
using AllianceChatMessage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceChatMessage;
using AllianceRankingPage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPage;
using AllianceRankingPrevSeasonPage = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceRankingPrevSeasonPage;
using AllianceSeasonRewardsAvailable = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;
using AllianceSeasonClaimRewards = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonClaimRewards;
using AllianceSeasonEvent = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonEvent;

namespace GameServer
{
	public partial class Session
	{
		private const int CHAT_MIN_LENGTH = 1;
		private const int CHAT_MAX_LENGTH = 200;
		private const int SEARCH_MIN_LENGTH = 1;

		private object AnswerAccount(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				case Commands.ChangePassword:
					return DoChangePassword(Read<ChangePassword.Request>(pPayload));
				case Commands.SetAccountCredentials:
					return DoSetCredentials(Read<SetAccountCredentials.Request>(pPayload));
				case Commands.ValidateLogin:
					ValidateLogin.Request lValidate = Read<ValidateLogin.Request>(pPayload);
					Account lFound = _accounts.Find(lValidate.mail);
					return new ValidateLogin.Response { error = lFound == null ? ErrorCodes.PLAYER_NOT_FOUND : lFound.Password != lValidate.password ? ErrorCodes.INVALID_PASSWORD : ErrorCodes.OK };
				case Commands.UpdateAccountData:
					string lName = Read<UpdateAccountData.Request>(pPayload).name;
					if (string.IsNullOrWhiteSpace(lName))
					{
						return new UpdateAccountData.Response { error = ErrorCodes.NAME_EMPTY };
					}
					_account.Name = lName;
					_account.DefaultAccount = false;
					return new UpdateAccountData.Response { error = ErrorCodes.OK };
				case Commands.AndroidLogin:
					return new AndroidLogin.Response { error = BindGooglePlay(Read<AndroidLogin.Request>(pPayload).playerID) };
				case Commands.OverrideOldAccount:
					return DoOverrideOldAccount(Read<OverrideOldAccount.Request>(pPayload));
				case Commands.PlayerProfile:
					return GetProfile(Read<PlayerProfileMessage.Request>(pPayload));
				case Commands.Feedback:
					return DoFeedback(Read<Feedback.Request>(pPayload));
				case Commands.CreateAlliance:
					return DoCreateAlliance(Read<CreateAlliance.Request>(pPayload));
				case Commands.GetMyAllianceInfo:
					return GetMyAlliance();
				case Commands.GetAllianceInfo:
					Alliance lInfo = FindAlliance(Read<GetAllianceInfo.Request>(pPayload).allianceId);
					return lInfo == null ? new GetAllianceInfo.Response { error = ErrorCodes.ALLIANCE_NOT_FOUND } : new GetAllianceInfo.Response { error = ErrorCodes.OK, allianceInfo = lInfo.ToBasicData() };
				case Commands.GetAllianceMembers:
					Alliance lOfMembers = FindAlliance(Read<GetAllianceMembers.Request>(pPayload).allianceId);
					return lOfMembers == null ? new GetAllianceMembers.Response { error = ErrorCodes.ALLIANCE_NOT_FOUND } : new GetAllianceMembers.Response { error = ErrorCodes.OK, allianceMembers = lOfMembers.ToMembers(_account) };
				case Commands.GetRecommandedAlliances:
					return GetRecommended(Read<GetRecommendedAlliances.Request>(pPayload).language);
				case Commands.SearchForAlliance:
					return Search(Read<SerchForAlliance.Request>(pPayload).searchString ?? string.Empty);
				case Commands.JoinAlliance:
					return DoJoin(FindAlliance(Read<JoinAlliance.Request>(pPayload).allianceId));
				case Commands.LeaveAlliance:
					// An applicant leaves by cancelling the application.
					if (_account.AppliedTo != null)
					{
						_account.AppliedTo.Applicants.Remove(_account);
						_account.AppliedTo = null;
						return new LeaveAlliance.Response { error = ErrorCodes.OK };
					}
					if (_account.Alliance == null)
					{
						return new LeaveAlliance.Response { error = ErrorCodes.NOT_IN_A_ALLIANCE };
					}
					_account.Alliance.Remove(_account);
					return new LeaveAlliance.Response { error = ErrorCodes.OK };
				case Commands.GetPendingAllianceApplications:
					return GetApplications();
				case Commands.ResolveAllianceApplication:
					return DoResolve(Read<ResolveAllianceApplication.Request>(pPayload));
				case Commands.KickAllianceMember:
					return new KickAllianceMember.Response { error = DoKick(Read<KickAllianceMember.Request>(pPayload).playerId) };
				case Commands.UpdateAllianceSettings:
					return DoUpdateSettings(Read<UpdateAllianceSettings.Request>(pPayload));
				case Commands.AllianceChatMessage:
					return DoChat(Read<AllianceChatMessage.Request>(pPayload).text ?? string.Empty);
				case Commands.AllianceRankingPage:
					AllianceRankingPage.Response lPage = new AllianceRankingPage.Response { error = ErrorCodes.OK };
					lPage.entries.AddRange(RankingEntries(false));
					lPage.topEntryAmount = lPage.entries.Count;
					if (_account.Alliance != null)
					{
						lPage.playerScopeEntries.Add(_account.Alliance.ToRankingEntry(false));
					}
					return lPage;
				case Commands.AllianceRankingPrevSeasonPage:
					AllianceRankingPrevSeasonPage.Response lPrevious = new AllianceRankingPrevSeasonPage.Response { error = ErrorCodes.OK };
					lPrevious.entries.AddRange(RankingEntries(true));
					lPrevious.topEntryAmount = lPrevious.entries.Count;
					if (_account.Alliance != null)
					{
						lPrevious.playerScopeEntries.Add(_account.Alliance.ToRankingEntry(true));
					}
					return lPrevious;
				case Commands.AllianceSeasonRewardsAvailable:
				case Commands.AllianceSeasonClaimRewards:
					return AnswerPushingChanges(() => GetSeasonRewards(pCommand));
				default:
					return null;
			}
		}

		/// <summary>The current password must match; the new one is stored and sent back.</summary>
		private ChangePassword.Response DoChangePassword(ChangePassword.Request pRequest)
		{
			if (_account.Password != pRequest.currentPassword)
			{
				return new ChangePassword.Response { error = ErrorCodes.INVALID_PASSWORD };
			}
			if (string.IsNullOrEmpty(pRequest.newPassword))
			{
				return new ChangePassword.Response { error = ErrorCodes.INVALID_PASSWORD };
			}
			_account.Password = pRequest.newPassword;
			return new ChangePassword.Response { error = ErrorCodes.OK, newPassword = _account.Password };
		}

		/// <summary>A mail of its own for the account: refused when another account uses it or it has no '@'.</summary>
		private SetAccountCredentials.Response DoSetCredentials(SetAccountCredentials.Request pRequest)
		{
			Account lOwner = _accounts.Find(pRequest.mail);
			if (lOwner != null && lOwner != _account)
			{
				return new SetAccountCredentials.Response { error = ErrorCodes.MAIL_ALREADY_IN_USE };
			}
			if (string.IsNullOrEmpty(pRequest.mail) || !pRequest.mail.Contains('@'))
			{
				return new SetAccountCredentials.Response { error = ErrorCodes.MAIL_NOT_ALLOWED };
			}
			if (string.IsNullOrEmpty(pRequest.password))
			{
				return new SetAccountCredentials.Response { error = ErrorCodes.INVALID_PASSWORD };
			}
			_accounts.ChangeMail(_account, pRequest.mail);
			_account.Password = pRequest.password;
			_account.HasUserSetMail = true;
			return new SetAccountCredentials.Response { error = ErrorCodes.OK };
		}

		/// <summary>
		/// Binds a Google Play player to the account; one bound to another account is
		/// PLAYER_EXISTS_GOOGLE, and the player chooses which account to keep. The sign-in itself is
		/// not checked here: the stand-in takes the player id its sign-in reported.
		/// </summary>
		private ErrorCodes BindGooglePlay(string pPlayerId)
		{
			if (string.IsNullOrEmpty(pPlayerId))
			{
				return ErrorCodes.INVALID_PARAMETER;
			}
			Account lBound = _accounts.FindByGooglePlayId(pPlayerId);
			if (lBound != null && lBound != _account)
			{
				return ErrorCodes.PLAYER_EXISTS_GOOGLE;
			}
			_account.GooglePlayId = pPlayerId;
			return ErrorCodes.OK;
		}

		/// <summary>
		/// The player's choice after PLAYER_EXISTS_GOOGLE: restore the older account bound to the
		/// Google Play player (its mail comes back) or keep the current one, which takes the binding.
		/// </summary>
		private OverrideOldAccount.Response DoOverrideOldAccount(OverrideOldAccount.Request pRequest)
		{
			Account lOld = _accounts.FindByGooglePlayId(pRequest.playerID);
			if (lOld == null)
			{
				return new OverrideOldAccount.Response { error = ErrorCodes.OTHER_ACCOUNT_NOT_FOUND };
			}
			if (pRequest.shouldOverride)
			{
				return new OverrideOldAccount.Response { error = ErrorCodes.OK, mail = lOld.Mail };
			}
			lOld.GooglePlayId = null;
			_account.GooglePlayId = pRequest.playerID;
			return new OverrideOldAccount.Response { error = ErrorCodes.OK, mail = _account.Mail };
		}

		/// <summary>The profile of the account asked for, the player's own without an id.</summary>
		private PlayerProfileMessage.Response GetProfile(PlayerProfileMessage.Request pRequest)
		{
			Guid lId = Account.ToGuid(pRequest.accountId);
			Account lAccount = pRequest.accountId == null ? _account : Account.Alliances.SelectMany(pAlliance => pAlliance.Members).FirstOrDefault(pMember => pMember.AccountId == lId);
			if (lAccount == null)
			{
				return new PlayerProfileMessage.Response { error = ErrorCodes.PLAYER_NOT_FOUND };
			}
			return new PlayerProfileMessage.Response { error = ErrorCodes.OK, playerProfile = GetProfile(lAccount) };
		}

		/// <summary>The account's profile, asked for by the player (also with the account's collection map).</summary>
		private PlayerProfile GetProfile(Account pAccount)
		{
			PlayerProfile lProfile = new PlayerProfile
			{
				accountId = pAccount.Uuid,
				requestingAccountId = _account.Uuid,
				name = pAccount.Name,
				level = pAccount.Level,
				xp = pAccount.Xp
			};
			if (pAccount.Alliance != null)
			{
				lProfile.allianceId = Account.ToUuid(pAccount.Alliance.Id);
				lProfile.allianceName = pAccount.Alliance.Name;
				lProfile.allianceTag = pAccount.Alliance.Tag;
				lProfile.allianceCrest = pAccount.Alliance.Crest;
				lProfile.lastSeasonAlliancePoints = pAccount.Alliance.PreviousSeasonPoints;
				lProfile.lastSeasonAllianceRank = pAccount.Alliance.Rank(true);
			}
			return lProfile;
		}

		/// <summary>The text is kept; further feedback is blocked for FEEDBACK_BLOCK_SECONDS.</summary>
		private Feedback.Response DoFeedback(Feedback.Request pRequest)
		{
			if (string.IsNullOrWhiteSpace(pRequest.text))
			{
				return new Feedback.Response { error = ErrorCodes.TEXT_TOO_SHORT };
			}
			_account.Feedback.Add(pRequest.text);
			Log("feedback (" + pRequest.language + ", source " + pRequest.sourceId + "): " + pRequest.text.Split('\n')[0]);
			return new Feedback.Response { error = ErrorCodes.OK, feedbackBlockedUntil = Account.FEEDBACK_BLOCK_SECONDS };
		}

		private Alliance FindAlliance(UUID pId)
		{
			Guid lId = Account.ToGuid(pId);
			return Account.Alliances.Find(pAlliance => pAlliance.Id == lId);
		}

		private GetMyAllianceInfo.Response MyAlliance()
		{
			if (_account.Alliance == null)
			{
				return new GetMyAllianceInfo.Response { error = ErrorCodes.OK, status = _account.AppliedTo != null ? AllianceMemberStatus.applied : AllianceMemberStatus.none, allianceInfo = _account.AppliedTo?.ToBasicData() };
			}
			return new GetMyAllianceInfo.Response
			{
				error = ErrorCodes.OK,
				roleId = _account.AllianceRoleId,
				status = AllianceMemberStatus.member,
				allianceInfo = _account.Alliance.ToBasicData(),
				allianceMembers = _account.Alliance.ToMembers(_account)
			};
		}

		private GetMyAllianceInfo.Response GetMyAlliance()
		{
			return _account.Alliance == null ? new GetMyAllianceInfo.Response { error = ErrorCodes.NOT_IN_A_ALLIANCE } : MyAlliance();
		}

		/// <summary>
		/// Founding costs CREATE_ALLIANCE_COST of CREATE_ALLIANCE_CURRENCY_ID, paid on success; the
		/// founder leads the new alliance.
		/// </summary>
		private CreateAlliance.Response DoCreateAlliance(CreateAlliance.Request pRequest)
		{
			if (_account.Alliance != null)
			{
				return new CreateAlliance.Response { error = ErrorCodes.ALREADY_IN_AN_ALLIANCE };
			}
			if (string.IsNullOrWhiteSpace(pRequest.name))
			{
				return new CreateAlliance.Response { error = ErrorCodes.NAME_EMPTY, details = new CreateAlliance.AllianceCreationInfoErrorDetails { name = ErrorCodes.NAME_EMPTY } };
			}
			if (Account.Alliances.Exists(pAlliance => string.Equals(pAlliance.Name, pRequest.name, StringComparison.OrdinalIgnoreCase)))
			{
				return new CreateAlliance.Response { error = ErrorCodes.NAME_ALREADY_IN_USE, details = new CreateAlliance.AllianceCreationInfoErrorDetails { name = ErrorCodes.NAME_ALREADY_IN_USE } };
			}
			// An alliance that the client proposed is joined, not bought: it costs nothing.
			if (!pRequest.isAutoGenerated && !_account.Spend(Account.CREATE_ALLIANCE_CURRENCY_ID, Account.CREATE_ALLIANCE_COST))
			{
				return new CreateAlliance.Response { error = ErrorCodes.NOT_ENOUGH_CURRENCY_HARD1 };
			}

			Alliance lAlliance = new Alliance
			{
				Name = pRequest.name,
				Tag = Alliance.MakeTag(pRequest.name),
				Description = pRequest.description,
				Language = pRequest.language,
				AccessType = pRequest.accessType,
				RequiredInfamy = pRequest.requiredInfamy,
				Crest = pRequest.crest
			};
			Account.Alliances.Add(lAlliance);
			lAlliance.Add(_account, Alliance.LEADER_ROLE_ID);
			Log("alliance " + lAlliance.Name + " [" + lAlliance.Tag + "] founded");
			return new CreateAlliance.Response { error = ErrorCodes.OK, myAlliance = MyAlliance() };
		}

		/// <summary>Alliances with room in the player's language first, then others with room.</summary>
		private GetRecommendedAlliances.Response GetRecommended(string pLanguage)
		{
			List<Alliance> lOpen = Account.Alliances.FindAll(pAlliance => pAlliance.Members.Count < Alliance.MEMBER_LIMIT && pAlliance != _account.Alliance);
			lOpen.Sort((pA, pB) => (pB.Language == pLanguage).CompareTo(pA.Language == pLanguage));
			GetRecommendedAlliances.Response lResponse = new GetRecommendedAlliances.Response { error = ErrorCodes.OK, alliances = new AllianceSearchResults() };
			foreach (Alliance lAlliance in lOpen)
			{
				lResponse.alliances.searchResults.Add(lAlliance.ToBasicData());
			}
			return lResponse;
		}

		/// <summary>The alliances whose name or tag contains the search text, case-insensitive.</summary>
		private SerchForAlliance.Response Search(string pText)
		{
			if (pText.Trim().Length < SEARCH_MIN_LENGTH)
			{
				return new SerchForAlliance.Response { error = ErrorCodes.SEARCH_STRING_TOO_SHORT };
			}
			SerchForAlliance.Response lResponse = new SerchForAlliance.Response { error = ErrorCodes.OK, searchResults = new AllianceSearchResults() };
			foreach (Alliance lAlliance in Account.Alliances)
			{
				if (lAlliance.Name.Contains(pText.Trim(), StringComparison.OrdinalIgnoreCase) || lAlliance.Tag.Contains(pText.Trim(), StringComparison.OrdinalIgnoreCase))
				{
					lResponse.searchResults.searchResults.Add(lAlliance.ToBasicData());
				}
			}
			return lResponse;
		}

		/// <summary>An open alliance takes the player as a member; a closed one keeps the application.</summary>
		private JoinAlliance.Response DoJoin(Alliance pAlliance)
		{
			if (pAlliance == null)
			{
				return new JoinAlliance.Response { error = ErrorCodes.ALLIANCE_NOT_FOUND };
			}
			if (_account.Alliance != null)
			{
				return new JoinAlliance.Response { error = ErrorCodes.ALREADY_IN_AN_ALLIANCE };
			}
			if (pAlliance.Members.Count >= Alliance.MEMBER_LIMIT)
			{
				return new JoinAlliance.Response { error = ErrorCodes.ALLIANCE_IS_FULL };
			}
			if (pAlliance.AccessType == AllianceAccessType.closed)
			{
				if (pAlliance.Applicants.Contains(_account))
				{
					return new JoinAlliance.Response { error = ErrorCodes.ALLIANCE_REQUEST_ALREADY_SENT };
				}
				pAlliance.Applicants.Add(_account);
				_account.AppliedTo = pAlliance;
				return new JoinAlliance.Response { error = ErrorCodes.OK, myAlliance = MyAlliance() };
			}

			pAlliance.Add(_account, Alliance.MEMBER_ROLE_ID);
			AllianceChatMessages lChat = new AllianceChatMessages();
			lChat.entries.AddRange(pAlliance.Chat);
			return new JoinAlliance.Response { error = ErrorCodes.OK, myAlliance = MyAlliance(), allianceChatMessages = lChat };
		}

		private ErrorCodes LeaderCheck()
		{
			return _account.Alliance == null ? ErrorCodes.NOT_IN_A_ALLIANCE : _account.AllianceRoleId != Alliance.LEADER_ROLE_ID ? ErrorCodes.INSUFICIENT_PERMISSIONS : ErrorCodes.OK;
		}

		private GetPendingAllianceApplications.Response GetApplications()
		{
			ErrorCodes lError = LeaderCheck();
			if (lError != ErrorCodes.OK)
			{
				return new GetPendingAllianceApplications.Response { error = lError };
			}
			AllianceApplications lApplications = new AllianceApplications();
			foreach (Account lApplicant in _account.Alliance.Applicants)
			{
				lApplications.applications.Add(new AllianceApplication { playerId = lApplicant.Uuid, playerName = lApplicant.Name });
			}
			return new GetPendingAllianceApplications.Response { error = ErrorCodes.OK, applications = lApplications };
		}

		/// <summary>The leader takes an applicant in as a member, or turns the application down.</summary>
		private ResolveAllianceApplication.Response DoResolve(ResolveAllianceApplication.Request pRequest)
		{
			ErrorCodes lError = LeaderCheck();
			if (lError != ErrorCodes.OK)
			{
				return new ResolveAllianceApplication.Response { error = lError };
			}
			Guid lId = Account.ToGuid(pRequest.playerId);
			Account lApplicant = _account.Alliance.Applicants.Find(pApplicant => pApplicant.AccountId == lId);
			if (lApplicant == null)
			{
				return new ResolveAllianceApplication.Response { error = ErrorCodes.NO_JOIN_REQUEST };
			}
			_account.Alliance.Applicants.Remove(lApplicant);
			lApplicant.AppliedTo = null;
			if (!pRequest.accepted)
			{
				return new ResolveAllianceApplication.Response { error = ErrorCodes.OK };
			}
			if (lApplicant.Alliance != null)
			{
				return new ResolveAllianceApplication.Response { error = ErrorCodes.ALREADY_IN_AN_ALLIANCE };
			}
			_account.Alliance.Add(lApplicant, Alliance.MEMBER_ROLE_ID);
			return new ResolveAllianceApplication.Response { error = ErrorCodes.OK, newMember = Alliance.ToMember(lApplicant, _account) };
		}

		private ErrorCodes DoKick(UUID pPlayerId)
		{
			ErrorCodes lError = LeaderCheck();
			if (lError != ErrorCodes.OK)
			{
				return lError;
			}
			Guid lId = Account.ToGuid(pPlayerId);
			Account lMember = _account.Alliance.Members.Find(pMember => pMember.AccountId == lId);
			if (lMember == null || lMember == _account)
			{
				return ErrorCodes.PLAYER_NOT_FOUND;
			}
			_account.Alliance.Remove(lMember);
			return ErrorCodes.OK;
		}

		private UpdateAllianceSettings.Response DoUpdateSettings(UpdateAllianceSettings.Request pRequest)
		{
			ErrorCodes lError = LeaderCheck();
			if (lError == ErrorCodes.OK && Account.ToGuid(pRequest.allianceId) != _account.Alliance.Id)
			{
				lError = ErrorCodes.INVALID_ALLIANCE_INFO;
			}
			if (lError != ErrorCodes.OK)
			{
				return new UpdateAllianceSettings.Response { error = lError };
			}
			Alliance lAlliance = _account.Alliance;
			if (!string.IsNullOrWhiteSpace(pRequest.name))
			{
				lAlliance.Name = pRequest.name;
			}
			lAlliance.Description = pRequest.description;
			lAlliance.Language = pRequest.language;
			lAlliance.RequiredInfamy = pRequest.requiredInfamy;
			lAlliance.AccessType = pRequest.accessType;
			return new UpdateAllianceSettings.Response { error = ErrorCodes.OK };
		}

		/// <summary>The message goes into the alliance's chat with the sender and the time.</summary>
		private AllianceChatMessage.Response DoChat(string pText)
		{
			if (_account.Alliance == null)
			{
				return new AllianceChatMessage.Response { error = ErrorCodes.NOT_IN_A_ALLIANCE };
			}
			if (pText.Trim().Length < CHAT_MIN_LENGTH)
			{
				return new AllianceChatMessage.Response { error = ErrorCodes.CHAT_MESSAGE_TOO_SHORT };
			}
			if (pText.Length > CHAT_MAX_LENGTH)
			{
				return new AllianceChatMessage.Response { error = ErrorCodes.CHAT_MESSAGE_TOO_LONG };
			}
			AllianceChatEntry lEntry = new AllianceChatEntry { senderId = _account.Uuid, name = _account.Name, text = pText, timestamp = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() };
			_account.Alliance.Chat.Add(lEntry);
			return new AllianceChatMessage.Response { error = ErrorCodes.OK, chatEntry = lEntry };
		}

		private List<AllianceRankingEntry> RankingEntries(bool pPrevious)
		{
			List<AllianceRankingEntry> lEntries = new List<AllianceRankingEntry>();
			foreach (Alliance lAlliance in Alliance.Ranked(pPrevious))
			{
				lEntries.Add(lAlliance.ToRankingEntry(pPrevious));
			}
			return lEntries;
		}

		/// <summary>
		/// The rewards that the last season's end left the account (AllianceSeason), until claimed; a
		/// claim adds their omens. Without any, NOT_IN_A_ALLIANCE or NOT_ENOUGH_ALLIANCE_POINTS.
		/// </summary>
		private object GetSeasonRewards(Commands pCommand)
		{
			AllianceSeasonRewardsAvailable.Response lRewards = _account.AllianceRewards;
			ErrorCodes lError = lRewards != null ? ErrorCodes.OK : _account.Alliance == null ? ErrorCodes.NOT_IN_A_ALLIANCE : ErrorCodes.NOT_ENOUGH_ALLIANCE_POINTS;
			if (pCommand == Commands.AllianceSeasonRewardsAvailable)
			{
				return lRewards ?? new AllianceSeasonRewardsAvailable.Response { error = lError };
			}
			if (lRewards == null)
			{
				return new AllianceSeasonClaimRewards.Response { error = lError };
			}
			_account.AllianceRewards = null;
			_account.AddCurrency(AllianceSeason.OMENS_CURRENCY_ID, lRewards.amount);
			ObtainedProducts lProducts = new ObtainedProducts();
			lProducts.obtainedProducts.Add(new ObtainedProduct { currencyId = AllianceSeason.OMENS_CURRENCY_ID, amount = lRewards.amount });
			return new AllianceSeasonClaimRewards.Response { error = ErrorCodes.OK, obtainedProducts = lProducts };
		}

		/// <summary>The running alliance season as an event; its display counts down the season's last day.</summary>
		private AllianceSeasonEvent.Response GetAllianceSeasonEvent()
		{
			int lElapsed = AllianceSeason.Elapsed;
			return new AllianceSeasonEvent.Response
			{
				error = ErrorCodes.OK,
				eventId = AllianceSeason.EVENT_ID + lElapsed / AllianceSeason.Seconds,
				remainingTime = AllianceSeason.Seconds - lElapsed % AllianceSeason.Seconds,
				duration = AllianceSeason.Seconds,
				eventParams = "{\"countdownSeconds\":" + AllianceSeason.COUNTDOWN_SECONDS + ",\"maxMembersToReward\":" + AllianceSeason.MAX_MEMBERS_TO_REWARD + ",\"rewards\":\"" + AllianceSeason.REWARDS + "\"}"
			};
		}

		/// <summary>
		/// Ends the alliance season when its time has run out; after its next reply a client not yet
		/// told gets the next season and the rewards waiting (its ping comes every 20 s).
		/// </summary>
		private void PushAllianceSeasonEnd()
		{
			AllianceSeason.Update(_accounts.All);
			if (_account == null || !_account.AllianceSeasonEnded)
			{
				return;
			}
			_account.AllianceSeasonEnded = false;
			Push(Commands.AllianceSeasonEvent, GetAllianceSeasonEvent());
			if (_account.AllianceRewards != null)
			{
				Push(Commands.AllianceSeasonRewardsAvailable, _account.AllianceRewards);
			}
		}
	}
}
