// Stand-in for the game server: the account's and the social side's state (alliance membership,
// applications, sent feedback) and the alliances all accounts share, kept in memory.
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;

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
}
