// Stand-in for the game server: the console's cheats on the account's pay state, quests and alliance
// activity, carried out on the account and its alliance. Null for other cheats.
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using Cheat = ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using PrimeDay = ElroRia.Hellraiser.Net.Generated.Shop.PrimeDay;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The last login, in seconds since 1970; the alliance's inactivity scan kicks a member whose last login is older than Alliance.INACTIVITY_SECONDS.</summary>
		public long LastLoginTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	public partial class Alliance
	{
		/// <summary>The scan for inactive members runs when the last one is this long ago.</summary>
		public const int INACTIVITY_SCAN_SECONDS = 600;
		public const int INACTIVITY_SECONDS = 7 * 86400;

		public long LastInactivityScan = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

		/// <summary>When due, kicks each member inactive for INACTIVITY_SECONDS (a kicked leader's place goes to the first member left); returns how many.</summary>
		public int ScanInactivity(long pNow)
		{
			if (pNow - LastInactivityScan < INACTIVITY_SCAN_SECONDS)
			{
				return 0;
			}
			LastInactivityScan = pNow;
			List<Account> lInactive = Members.FindAll(pMember => pNow - pMember.LastLoginTime > INACTIVITY_SECONDS);
			lInactive.ForEach(Remove);
			if (Members.Count > 0 && !Members.Exists(pMember => pMember.AllianceRoleId == LEADER_ROLE_ID))
			{
				Members[0].AllianceRoleId = LEADER_ROLE_ID;
			}
			return lInactive.Count;
		}
	}

	public partial class Session
	{
		/// <summary>
		/// "ResetPayUserCheat": no hard currency bought, so the prime day is pushed as a non-pay user starts it;
		/// "QuestProgress &lt;condition&gt; &lt;value&gt;" counts value on the stat the quests complete on;
		/// "ChangeMyLastLoginTimestamp &lt;seconds since 1970&gt;" and "ChangeMyAllianceInactivityScanTimestamp &lt;seconds
		/// since 1970&gt;" (then the alliance's scan runs if due, and the reply tells how many it kicked).
		/// </summary>
		private Cheat.Response DoAccountCheat(string pCheat)
		{
			string[] lParts = pCheat.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string lName = lParts.Length > 0 ? lParts[0] : string.Empty;
			string lOutput = pCheat;
			long lTime;
			int lValue;
			if (lName == ElroRia.Hellraiser.Net.Generated.Cheat.Cheats.ResetPayUserCheat.ToString() && lParts.Length == 1)
			{
				Push(Commands.PrimeDay, new PrimeDay.Response { error = ErrorCodes.OK, primeDayId = 1, globalEventId = 1, duration = PRIME_TIME_SECONDS, remainingTime = PRIME_TIME_SECONDS, remainingUsageAmount = 3 });
			}
			else if (lName == "QuestProgress" && lParts.Length == 3 && int.TryParse(lParts[2], out lValue) && lValue > 0)
			{
				_account.Stats[lParts[1]] = _account.GetStat(lParts[1]) + lValue;
			}
			else if (lName == "ChangeMyLastLoginTimestamp" && lParts.Length == 2 && long.TryParse(lParts[1], out lTime))
			{
				_account.LastLoginTime = lTime;
			}
			else if (lName == "ChangeMyAllianceInactivityScanTimestamp" && lParts.Length == 2 && long.TryParse(lParts[1], out lTime))
			{
				if (_account.Alliance == null)
				{
					return new Cheat.Response { error = ErrorCodes.NOT_IN_A_ALLIANCE, output = pCheat };
				}
				_account.Alliance.LastInactivityScan = lTime;
				lOutput += ": " + _account.Alliance.ScanInactivity(DateTimeOffset.UtcNow.ToUnixTimeSeconds()) + " inactive members kicked";
			}
			else
			{
				return null;
			}
			return new Cheat.Response { error = ErrorCodes.OK, output = lOutput };
		}
	}
}
