// Stand-in for the game server: the account's and the social side's state (alliance membership,
// applications, sent feedback, season rewards) and the alliances all accounts share, and their
// seasons, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using AllianceSeasonRewardsAvailable = ElroRia.Hellraiser.Net.Generated.Alliance.AllianceSeasonRewardsAvailable;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>Founding an alliance costs the client's balancing CreateAllianceCost: 100 of currency 2.</summary>
		public const int CREATE_ALLIANCE_CURRENCY_ID = 2;
		public const int CREATE_ALLIANCE_COST = 100;
		public const int FEEDBACK_BLOCK_SECONDS = 300;

		/// <summary>All alliances of the server, founded by its accounts.</summary>
		public static readonly List<Alliance> Alliances = new List<Alliance>();

		public Alliance Alliance;
		public int AllianceRoleId;
		/// <summary>The closed alliance the account applied to, until the application is resolved.</summary>
		public Alliance AppliedTo;
		public readonly List<string> Feedback = new List<string>();
		/// <summary>The Google Play player bound to the account, as its sign-in reported it.</summary>
		public string GooglePlayId;
		/// <summary>The rewards of the last alliance season that ended, until they are claimed.</summary>
		public AllianceSeasonRewardsAvailable.Response AllianceRewards;
		/// <summary>A season ended and the account's client has not been told of it (nor of the next season) yet.</summary>
		public bool AllianceSeasonEnded;

		public UUID Uuid
		{
			get { return ToUuid(AccountId); }
		}

		public static Guid ToGuid(UUID pId)
		{
			if (pId == null)
			{
				return Guid.Empty;
			}
			byte[] lId = new byte[16];
			BitConverter.GetBytes(pId.mostSigBits).CopyTo(lId, 0);
			BitConverter.GetBytes(pId.leastSigBits).CopyTo(lId, 8);
			return new Guid(lId);
		}

		/// <summary>Spends pAmount of a currency; false, and nothing spent, when there is too little.</summary>
		public bool Spend(int pId, int pAmount)
		{
			int lAmount;
			Currencies.TryGetValue(pId, out lAmount);
			if (lAmount < pAmount)
			{
				return false;
			}
			Currencies[pId] = lAmount - pAmount;
			return true;
		}

		partial void FindAllianceName(ref string pName)
		{
			pName = Alliance == null ? null : Alliance.Name;
		}
	}

	public partial class AccountStore
	{
		/// <summary>The account is found under its new mail from now on, and its old mail is free.</summary>
		public void ChangeMail(Account pAccount, string pMail)
		{
			_byMail.Remove(pAccount.Mail);
			pAccount.Mail = pMail;
			_byMail[pMail] = pAccount;
		}

		public Account FindByGooglePlayId(string pId)
		{
			foreach (Account lAccount in _byMail.Values)
			{
				if (!string.IsNullOrEmpty(pId) && lAccount.GooglePlayId == pId)
				{
					return lAccount;
				}
			}
			return null;
		}
	}

	/// <summary>
	/// An alliance: its settings, its members (the founder leads), the applications to it when it is
	/// closed, its chat and its points this and the previous season.
	/// </summary>
	public partial class Alliance
	{
		public const int LEADER_ROLE_ID = 1;
		public const int MEMBER_ROLE_ID = 2;
		public const int MEMBER_LIMIT = 30;

		public Guid Id = Guid.NewGuid();
		public string Name;
		public string Tag;
		public string Description;
		public string Language;
		public AllianceAccessType AccessType;
		public int RequiredInfamy;
		public AllianceCrest Crest;
		public int Points;
		public int PreviousSeasonPoints;
		public readonly List<Account> Members = new List<Account>();
		public readonly List<Account> Applicants = new List<Account>();
		public readonly List<AllianceChatEntry> Chat = new List<AllianceChatEntry>();

		/// <summary>The tag is the upper-case initials of the name's words, at most four.</summary>
		public static string MakeTag(string pName)
		{
			string lTag = string.Empty;
			foreach (string lWord in pName.Split(' ', StringSplitOptions.RemoveEmptyEntries))
			{
				if (lTag.Length < 4)
				{
					lTag += char.ToUpperInvariant(lWord[0]);
				}
			}
			return lTag;
		}

		public void Add(Account pAccount, int pRoleId)
		{
			Members.Add(pAccount);
			pAccount.Alliance = this;
			pAccount.AllianceRoleId = pRoleId;
			pAccount.AppliedTo = null;
		}

		public void Remove(Account pAccount)
		{
			Members.Remove(pAccount);
			pAccount.Alliance = null;
			pAccount.AllianceRoleId = 0;
			if (Members.Count == 0)
			{
				Account.Alliances.Remove(this);
			}
		}

		/// <summary>The ranks by points, 1 for the most; pPrevious ranks by the previous season's points.</summary>
		public int Rank(bool pPrevious)
		{
			List<Alliance> lRanked = Ranked(pPrevious);
			return lRanked.IndexOf(this) + 1;
		}

		public static List<Alliance> Ranked(bool pPrevious)
		{
			List<Alliance> lRanked = new List<Alliance>(Account.Alliances);
			lRanked.Sort((pA, pB) => pPrevious ? pB.PreviousSeasonPoints.CompareTo(pA.PreviousSeasonPoints) : pB.Points.CompareTo(pA.Points));
			return lRanked;
		}

		public AllianceBasicData ToBasicData()
		{
			return new AllianceBasicData
			{
				id = Account.ToUuid(Id),
				name = Name,
				tag = Tag,
				description = Description,
				language = Language,
				accessType = AccessType,
				requiredInfamy = RequiredInfamy,
				memberCount = Members.Count,
				memberLimit = MEMBER_LIMIT,
				crest = Crest,
				points = Points,
				rank = Rank(false),
				previousSeasonPoints = PreviousSeasonPoints,
				previousSeasonRank = Rank(true)
			};
		}

		public AllianceRankingEntry ToRankingEntry(bool pPrevious)
		{
			return new AllianceRankingEntry
			{
				allianceId = Account.ToUuid(Id),
				name = Name,
				tag = Tag,
				rank = Rank(pPrevious),
				points = pPrevious ? PreviousSeasonPoints : Points,
				memberCount = Members.Count,
				memberLimit = MEMBER_LIMIT,
				crest = Crest
			};
		}

		/// <summary>A member as the client lists it; pOnline is the account asking, which is online.</summary>
		public static AllianceMember ToMember(Account pMember, Account pOnline)
		{
			return new AllianceMember
			{
				playerId = pMember.Uuid,
				name = pMember.Name,
				roleId = pMember.AllianceRoleId,
				isOnline = pMember == pOnline,
				lastLoginTime = pMember.LastLoginTime
			};
		}

		public AllianceMemberResults ToMembers(Account pOnline)
		{
			AllianceMemberResults lResults = new AllianceMemberResults();
			foreach (Account lMember in Members)
			{
				lResults.allianceMembers.Add(ToMember(lMember, pOnline));
			}
			return lResults;
		}
	}

	/// <summary>
	/// The alliance seasons: rounds of Seconds from the server's start ($ELRORIA_ALLIANCE_SEASON_SECONDS,
	/// else a week), as the season's event tells the client. When one ends, each alliance's first
	/// MAX_MEMBERS_TO_REWARD members earn the omens of its rank's tier in REWARDS (min rank:max rank:omens),
	/// and its points become the previous season's.
	/// </summary>
	public static class AllianceSeason
	{
		public const string SECONDS_VARIABLE = "ELRORIA_ALLIANCE_SEASON_SECONDS";
		public const int EVENT_ID = 1000;
		public const int OMENS_CURRENCY_ID = 21;
		public const int MAX_MEMBERS_TO_REWARD = 10;
		public const int COUNTDOWN_SECONDS = 24 * 3600;
		public const string REWARDS = "1:1:1000;2:2:900;3:3:800;4:10:700;11:100:500;101:65000:100";

		public static int Seconds = int.TryParse(Environment.GetEnvironmentVariable(SECONDS_VARIABLE), out int lSeconds) && lSeconds > 0 ? lSeconds : 7 * 24 * 3600;
		public static DateTime Start = DateTime.UtcNow;
		private static int s_season;

		public static int Elapsed
		{
			get { return (int)(DateTime.UtcNow - Start).TotalSeconds; }
		}

		/// <summary>The omens of a rank's tier; none past the last tier.</summary>
		public static int Reward(int pRank)
		{
			foreach (string lTier in REWARDS.Split(';'))
			{
				int[] lParts = lTier.Split(':').Select(int.Parse).ToArray();
				if (pRank >= lParts[0] && pRank <= lParts[1])
				{
					return lParts[2];
				}
			}
			return 0;
		}

		/// <summary>Ends the season when its time has run out: rewards every alliance's members and starts the next.</summary>
		public static void Update(IEnumerable<Account> pAccounts)
		{
			if (Elapsed / Seconds <= s_season)
			{
				return;
			}
			s_season = Elapsed / Seconds;
			foreach (Alliance lAlliance in Alliance.Ranked(false))
			{
				AllianceRankingEntry lInfo = lAlliance.ToRankingEntry(false);
				List<AllianceSeasonEndTopMember> lTop = lAlliance.Members.Select((pMember, pIndex) => new AllianceSeasonEndTopMember { name = pMember.Name, rank = pIndex + 1 }).ToList();
				for (int i = 0; i < lAlliance.Members.Count; i++)
				{
					AllianceSeasonRewardsAvailable.Response lRewards = new AllianceSeasonRewardsAvailable.Response { error = ErrorCodes.OK, allianceInfo = lInfo, amount = i < MAX_MEMBERS_TO_REWARD ? Reward(lInfo.rank) : 0, me = lTop[i] };
					lRewards.topMembers.AddRange(lTop.Take(MAX_MEMBERS_TO_REWARD));
					lAlliance.Members[i].AllianceRewards = lRewards;
				}
			}
			foreach (Alliance lAlliance in Account.Alliances)
			{
				lAlliance.PreviousSeasonPoints = lAlliance.Points;
				lAlliance.Points = 0;
			}
			foreach (Account lAccount in pAccounts)
			{
				lAccount.AllianceSeasonEnded = true;
			}
		}
	}
}
