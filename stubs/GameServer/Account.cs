// Stand-in for the game server: the accounts it keeps in memory for as long as the process runs,
// each with the state the client asks for (currencies, level, energy, heroes, formations, stored
// properties), starting from plain values.
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.CombatCommon;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>The soft currency; the client's gold cheat adds to currency 1.</summary>
		public const int SOFT_CURRENCY_ID = 1;
		public const int START_SOFT_CURRENCY = 1000;
		public const int ENERGY_CAP = 60;
		public const int ENERGY_REFILL_SECONDS = 300;
		public const int HERO_CAP = 50;
		public const int EQUIPMENT_CAP = 100;

		private int _energyUnits = ENERGY_CAP;
		private DateTime _energyCountedAt = DateTime.UtcNow;

		public int PlayerId;
		public Guid AccountId = Guid.NewGuid();
		public string Mail;
		public string Password;
		public string Name;
		public long AccountHash;
		public bool DefaultAccount = true;
		public bool HasUserSetMail;
		public int Level = 1;
		public long Xp;
		public readonly Dictionary<int, int> Currencies = new Dictionary<int, int> { { SOFT_CURRENCY_ID, START_SOFT_CURRENCY } };
		public readonly Dictionary<string, string> Properties = new Dictionary<string, string>();
		public readonly List<Hero> Heroes = new List<Hero>();
		public readonly HeroFormation[] Formations = { new HeroFormation(), new HeroFormation(), new HeroFormation() };

		/// <summary>A new account's starting state, from each part.</summary>
		public Account()
		{
			StartOwned();
			StartModes();
		}

		public void AddCurrency(int pId, int pAmount)
		{
			int lAmount;
			Currencies.TryGetValue(pId, out lAmount);
			Currencies[pId] = lAmount + pAmount;
		}

		/// <summary>
		/// Energy refills one unit per ENERGY_REFILL_SECONDS up to ENERGY_CAP; pPassedSeconds is the
		/// time counted towards the next unit (0 when full).
		/// </summary>
		public int GetEnergy(DateTime pNow, out int pPassedSeconds)
		{
			if (_energyUnits >= ENERGY_CAP)
			{
				_energyCountedAt = pNow;
			}
			else
			{
				int lRefilled = (int)((pNow - _energyCountedAt).TotalSeconds / ENERGY_REFILL_SECONDS);
				_energyUnits = Math.Min(ENERGY_CAP, _energyUnits + lRefilled);
				_energyCountedAt = _energyUnits >= ENERGY_CAP ? pNow : _energyCountedAt.AddSeconds(lRefilled * ENERGY_REFILL_SECONDS);
			}
			pPassedSeconds = (int)(pNow - _energyCountedAt).TotalSeconds;
			return _energyUnits;
		}

		/// <summary>Added energy may go above the cap.</summary>
		public void AddEnergy(DateTime pNow, int pUnits)
		{
			int lPassed;
			GetEnergy(pNow, out lPassed);
			_energyUnits += pUnits;
		}
	}

	/// <summary>The accounts by mail, case-insensitive; player ids count up from 1.</summary>
	public partial class AccountStore
	{
		private readonly Dictionary<string, Account> _byMail = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);

		public IEnumerable<Account> All { get { return _byMail.Values; } }

		public Account Find(string pMail)
		{
			Account lAccount;
			return pMail != null && _byMail.TryGetValue(pMail, out lAccount) ? lAccount : null;
		}

		public Account Add(string pMail, string pPassword, string pName, long pAccountHash, bool pHasUserSetMail)
		{
			Account lAccount = new Account
			{
				PlayerId = _byMail.Count + 1,
				Mail = pMail,
				Password = pPassword,
				Name = pName,
				AccountHash = pAccountHash,
				HasUserSetMail = pHasUserSetMail
			};
			_byMail.Add(pMail, lAccount);
			return lAccount;
		}
	}
}
