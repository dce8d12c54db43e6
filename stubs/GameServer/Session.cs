// Stand-in for the game server: one client connection. Each request frame is answered under its
// own command id (the client matches a reply to its pending request by that id), from the request
// and the logged-in account's state; one line per request and reply goes to stdout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ElroRia.Hellraiser.Net.Generated;
using ProtoBuf;
using ProtoBuf.Meta;
using AccountData = ElroRia.Hellraiser.Net.Generated.Account.Login.AccountData;
using AdventureModeEnergy = ElroRia.Hellraiser.Net.Generated.Energy.AdventureModeEnergy;
using AdventureModeData = ElroRia.Hellraiser.Net.Generated.AdventureMode.AdventureModeCommon.AdventureModeData;
using Cheat = ElroRia.Hellraiser.Net.Generated.Cheat.Cheat;
using CollectionMap = ElroRia.Hellraiser.Net.Generated.CollectionMap.CollectionMap;
using CollectionMapEntries = ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntries;
using Currency = ElroRia.Hellraiser.Net.Generated.Account.Currency;
using EquipmentInventoryData = ElroRia.Hellraiser.Net.Generated.Inventory.EquipmentInventoryData;
using GetActiveQuests = ElroRia.Hellraiser.Net.Generated.Quests.GetActiveQuests;
using GetCurrencies = ElroRia.Hellraiser.Net.Generated.Account.GetCurrencies;
using GetProperties = ElroRia.Hellraiser.Net.Generated.Account.GetProperties;
using HeroesInventoryData = ElroRia.Hellraiser.Net.Generated.Account.HeroesInventory.HeroesInventoryData;
using InitialData = ElroRia.Hellraiser.Net.Generated.Account.InitialData;
using Login = ElroRia.Hellraiser.Net.Generated.Account.Login;
using PingMessage = ElroRia.Hellraiser.Net.Generated.Ping;
using PlayerLevel = ElroRia.Hellraiser.Net.Generated.Account.PlayerLevel;
using Register = ElroRia.Hellraiser.Net.Generated.Account.Register;
using SetProperties = ElroRia.Hellraiser.Net.Generated.Account.SetProperties;
using VersionCheck = ElroRia.Hellraiser.Net.Generated.Handshake.VersionCheck;

namespace GameServer
{
	public partial class Session
	{
		private static readonly string SERVER_VERSION = typeof(Session).Assembly.GetName().Version.ToString();

		private readonly int _id;
		private readonly AccountStore _accounts;
		private readonly string _assetFileServerUrl;
		private string _zone;
		private Account _account;

		public Session(int pId, AccountStore pAccounts, string pAssetFileServerUrl)
		{
			_id = pId;
			_accounts = pAccounts;
			_assetFileServerUrl = pAssetFileServerUrl ?? string.Empty;
		}

		public void Log(string pText)
		{
			Console.WriteLine("[" + _id + "] " + pText);
		}

		/// <summary>
		/// The replies to one request; the accounts are shared by all connections, so one request
		/// is handled at a time.
		/// </summary>
		public List<Frame> Handle(Frame pRequest)
		{
			Commands lCommand = (Commands)pRequest.CommandId;
			Log("-> " + lCommand + " (" + pRequest.CommandId + "), " + pRequest.Payload.Length + " bytes");
			object lReply;
			lock (_accounts)
			{
				lReply = Answer(lCommand, pRequest.Payload);
				PushAllianceSeasonEnd();
				PushPvpSeasonEnd();
			}

			List<Frame> lFrames = new List<Frame>();
			if (lReply is byte[])
			{
				lFrames.Add(new Frame(pRequest.CommandId, (byte[])lReply));
				Log("<- " + lCommand + " (" + pRequest.CommandId + ")");
			}
			else if (lReply != null)
			{
				using (MemoryStream lStream = new MemoryStream())
				{
					RuntimeTypeModel.Default.Serialize(lStream, lReply);
					lFrames.Add(new Frame(pRequest.CommandId, lStream.ToArray()));
				}
				object lError = lReply.GetType().GetProperty("error") != null ? lReply.GetType().GetProperty("error").GetValue(lReply) : null;
				Log("<- " + lCommand + " (" + pRequest.CommandId + ")" + (lError != null ? ": " + lError : string.Empty));
			}
			AddOwnedPushes(lFrames);
			return lFrames;
		}

		private object Answer(Commands pCommand, byte[] pPayload)
		{
			switch (pCommand)
			{
				case Commands.SelectZone:
					_zone = Encoding.ASCII.GetString(pPayload);
					Log("zone " + _zone);
					return pPayload;
				case Commands.Ping:
					return new PingMessage.Response { ping = Read<PingMessage.Request>(pPayload).ping };
				case Commands.VersionCheck:
					return CheckVersion(Read<VersionCheck.Request>(pPayload));
				case Commands.Register:
					return DoRegister(Read<Register.Request>(pPayload));
				case Commands.Login:
					return DoLogin(Read<Login.Request>(pPayload));
				case Commands.ValidateLogin:
					return AnswerAccount(pCommand, pPayload);
			}

			if (_account == null)
			{
				Log("not logged in");
				return new ErrorReply { error = ErrorCodes.GENERAL_ERROR };
			}

			switch (pCommand)
			{
				case Commands.GetProperties:
					GetProperties.Response lProperties = new GetProperties.Response { error = ErrorCodes.OK };
					foreach (KeyValuePair<string, string> lPair in _account.Properties)
					{
						lProperties.properties.Add(new Property { key = lPair.Key, value = lPair.Value });
					}
					return lProperties;
				case Commands.SetProperties:
					foreach (Property lProperty in Read<SetProperties.Request>(pPayload).properties)
					{
						_account.Properties[lProperty.key] = lProperty.value;
					}
					return new SetProperties.Response { error = ErrorCodes.OK };
				case Commands.InitialData:
					return GetInitialData();
				case Commands.GetCurrencies:
					return GetCurrencyList();
				case Commands.AdventureModeEnergy:
					return GetEnergy();
				case Commands.PlayerLevel:
					return new PlayerLevel.Response { error = ErrorCodes.OK, level = _account.Level, xp = _account.Xp };
				case Commands.Cheat:
					{
						string lCheat = Read<Cheat.Request>(pPayload).cheat ?? string.Empty;
						return AnswerPushingChanges(() => DoModesCheat(lCheat) ?? DoOwnedCheat(lCheat) ?? DoAccountCheat(lCheat) ?? DoCheat(lCheat));
					}
				default:
					object lAnswer = AnswerAccount(pCommand, pPayload) ?? AnswerCombat(pCommand, pPayload) ?? AnswerModes(pCommand, pPayload) ?? AnswerOwned(pCommand, pPayload);
					if (lAnswer != null)
					{
						return lAnswer;
					}
					Log("not handled: " + pCommand);
					return new ErrorReply { error = ErrorCodes.GENERAL_ERROR };
			}
		}

		private static T Read<T>(byte[] pPayload)
		{
			using (MemoryStream lStream = new MemoryStream(pPayload))
			{
				return (T)RuntimeTypeModel.Default.Deserialize(lStream, null, typeof(T));
			}
		}

		/// <summary>
		/// Every client version is accepted; the assets are those of the version the client reports.
		/// </summary>
		private VersionCheck.Response CheckVersion(VersionCheck.Request pRequest)
		{
			Log("client " + pRequest.clientVersion + " on " + pRequest.platformId);
			return new VersionCheck.Response
			{
				error = ErrorCodes.OK,
				serverVersion = SERVER_VERSION,
				serverCoreVersion = SERVER_VERSION,
				assetVersion = pRequest.clientVersion,
				assetFileServerUrl = _assetFileServerUrl,
				trackingEnvironment = TrackingEnvironment.TestDev
			};
		}

		private Register.Response DoRegister(Register.Request pRequest)
		{
			if (_accounts.Find(pRequest.mail) != null)
			{
				return new Register.Response { error = ErrorCodes.MAIL_ALREADY_IN_USE };
			}

			Account lAccount = _accounts.Add(pRequest.mail, pRequest.password, pRequest.name, pRequest.accountHash, pRequest.hasUserSetMail);
			Log("registered player " + lAccount.PlayerId + " " + lAccount.Mail);
			return new Register.Response
			{
				error = ErrorCodes.OK,
				playerId = lAccount.PlayerId,
				mail = lAccount.Mail,
				password = lAccount.Password,
				name = lAccount.Name,
				accountHash = lAccount.AccountHash,
				hasUserSetMail = lAccount.HasUserSetMail
			};
		}

		/// <summary>An unknown mail is PLAYER_NOT_FOUND, a wrong password INVALID_PASSWORD.</summary>
		private Login.Response DoLogin(Login.Request pRequest)
		{
			Account lAccount = _accounts.Find(pRequest.mail);
			if (lAccount == null)
			{
				return new Login.Response { error = ErrorCodes.PLAYER_NOT_FOUND };
			}
			if (lAccount.Password != pRequest.password)
			{
				return new Login.Response { error = ErrorCodes.INVALID_PASSWORD };
			}

			_account = lAccount;
			lAccount.LastLoginTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			Log("logged in player " + lAccount.PlayerId);
			byte[] lId = lAccount.AccountId.ToByteArray();
			return new Login.Response
			{
				error = ErrorCodes.OK,
				accountData = new AccountData
				{
					accountId = new UUID { mostSigBits = BitConverter.ToInt64(lId, 0), leastSigBits = BitConverter.ToInt64(lId, 8) },
					playerId = lAccount.PlayerId,
					mail = lAccount.Mail,
					password = lAccount.Password,
					name = lAccount.Name,
					accountHash = lAccount.AccountHash,
					defaultAcc = lAccount.DefaultAccount,
					hasUserSetMail = lAccount.HasUserSetMail
				}
			};
		}

		private InitialData.Response GetInitialData()
		{
			HeroesInventoryData lHeroes = new HeroesInventoryData
			{
				cap = Account.HERO_CAP,
				formation1 = _account.Formations[0],
				formation2 = _account.Formations[1],
				formation3 = _account.Formations[2]
			};
			lHeroes.heroes.AddRange(_account.Heroes);

			InitialData.Response lResponse = new InitialData.Response
			{
				error = ErrorCodes.OK,
				playerLevel = new PlayerLevel.Response { error = ErrorCodes.OK, level = _account.Level, xp = _account.Xp },
				currencies = GetCurrencyList(),
				energy = GetEnergy(),
				heroesInventory = lHeroes,
				equipmentInventory = new EquipmentInventoryData { cap = Account.EQUIPMENT_CAP },
				adventureMode = _account.GetAdventureModeData(),
				pvpSeasonEvent = GetPvpSeasonEvent(),
				myAlliance = MyAlliance(),
				allianceSeasonEvent = GetAllianceSeasonEvent(),
				allianceRewardsAvailable = _account.AllianceRewards,
				activeQuests = new GetActiveQuests.Response { error = ErrorCodes.OK },
				collectionMap = new CollectionMap.Response { error = ErrorCodes.OK, entries = new CollectionMapEntries() },
				currentServerTimeInSeconds = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds()
			};
			FillOwned(lResponse);
			_account.AllianceSeasonEnded = false;
			return lResponse;
		}

		private GetCurrencies.Response GetCurrencyList()
		{
			GetCurrencies.Response lResponse = new GetCurrencies.Response { error = ErrorCodes.OK };
			foreach (KeyValuePair<int, int> lCurrency in _account.Currencies)
			{
				lResponse.currencies.Add(new Currency { id = lCurrency.Key, amount = lCurrency.Value });
			}
			return lResponse;
		}

		private AdventureModeEnergy.Response GetEnergy()
		{
			int lPassedSeconds;
			int lUnits = _account.GetEnergy(DateTime.UtcNow, out lPassedSeconds);
			return new AdventureModeEnergy.Response
			{
				error = ErrorCodes.OK,
				energyUnits = lUnits,
				refillCap = Account.ENERGY_CAP,
				passedSecondsTillNextUnit = lPassedSeconds,
				refillIntervalSeconds = Account.ENERGY_REFILL_SECONDS
			};
		}

		/// <summary>
		/// "AddCurrency &lt;id&gt; &lt;amount&gt;" and "EnergyCheat" (a full refill on top); what was given
		/// comes back as obtained products. Other cheats are refused.
		/// </summary>
		private Cheat.Response DoCheat(string pCheat)
		{
			string[] lParts = pCheat.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string lName = lParts.Length > 0 ? lParts[0] : string.Empty;
			ObtainedProduct lProduct;
			int lId;
			int lAmount;
			if (lName.Equals("AddCurrency", StringComparison.OrdinalIgnoreCase) && lParts.Length == 3 && int.TryParse(lParts[1], out lId) && int.TryParse(lParts[2], out lAmount))
			{
				_account.AddCurrency(lId, lAmount);
				lProduct = new ObtainedProduct { currencyId = lId, amount = lAmount };
			}
			else if (lName.Equals(ElroRia.Hellraiser.Net.Generated.Cheat.Cheats.EnergyCheat.ToString(), StringComparison.OrdinalIgnoreCase))
			{
				_account.AddEnergy(DateTime.UtcNow, Account.ENERGY_CAP);
				lProduct = new ObtainedProduct { energyType = EnergyType.ADVENTURE_MODE, amount = Account.ENERGY_CAP };
			}
			else
			{
				return new Cheat.Response { error = ErrorCodes.INVALID_PARAMETER, output = "Unknown cheat: " + pCheat };
			}

			ObtainedProducts lProducts = new ObtainedProducts();
			lProducts.obtainedProducts.Add(lProduct);
			return new Cheat.Response { error = ErrorCodes.OK, output = pCheat, obtainedProducts = lProducts };
		}

		/// <summary>
		/// The error alone, under tag 1 as in the client's responses, for a request that has no
		/// answer here.
		/// </summary>
		[ProtoContract]
		private class ErrorReply
		{
			[ProtoMember(1, IsRequired = true)]
			public ErrorCodes error { get; set; }
		}
	}
}
