using System;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Tracking.PerformanceTracker;
using ElroRia.Infernals.Tracking;
using UnityEngine;

namespace ElroRia.Hellraiser.Tracking
{
	/// <summary>
	/// The values every tracking event carries: the ids the server hands out at the version check,
	/// this session's id, count and length, the platform and the language.
	/// </summary>
	public class TrackingModel
	{
		/// <summary>
		/// This game's id in the tracking system.
		/// </summary>
		public const int GAME_ID = 25;

		private readonly float _sessionStartTime;
		private PerformanceTrackingComponent _performanceTrackingComponent;

		public TrackingModel()
		{
			_sessionStartTime = Time.unscaledTime;
			SessionId = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
			TimezoneOffset = (int)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMinutes;
			IsFirstLoginTimeTracked = true;
		}

		public int GameId { get { return GAME_ID; } }
		public int InstanceId { get; private set; }
		public int NetworkId { get; private set; }
		public int ZoneId { get; private set; }
		public int GameEnvironment { get; private set; }

		public long SessionId { get; private set; }
		public int SessionCount { get; set; }
		public int SessionType { get; set; }
		public int TimezoneOffset { get; private set; }
		public int ConnectionTime { get; set; }
		public int LastVersionDate { get; set; }
		public int VersionDate { get; set; }
		public int StoreId { get; set; }
		public int WebsiteID { get; set; }
		public int ShopID { get; set; }
		public string CurrentLanguage { get; set; }

		public bool IsInTutorial { get; set; }
		public bool IsNanigansLaunched { get; set; }
		/// <summary>
		/// True until the first login time has been sent.
		/// </summary>
		public bool IsFirstLoginTimeTracked { get; set; }

		/// <summary>
		/// This client runs as a standalone desktop program.
		/// </summary>
		public PlatformType PlatformID_Infernals { get { return PlatformType.STANDALONE; } }
		public int PlatformID_GGS { get { return (int)PlatformID_Infernals; } }
		public PlatformId PlatformID_GameServer { get { return PlatformId.UNKNOWN; } }

		/// <summary>
		/// Milliseconds since this model was created, in unscaled time.
		/// </summary>
		public float SessionLengthMs
		{
			get { return (Time.unscaledTime - _sessionStartTime) * 1000f; }
		}

		/// <summary>
		/// Created on first use and kept across scene loads.
		/// </summary>
		public PerformanceTrackingComponent performanceTrackingComponent
		{
			get
			{
				if (_performanceTrackingComponent == null)
				{
					var lObject = new GameObject("PerformanceTracking");
					UnityEngine.Object.DontDestroyOnLoad(lObject);
					_performanceTrackingComponent = lObject.AddComponent<PerformanceTrackingComponent>();
				}
				return _performanceTrackingComponent;
			}
		}

		/// <summary>
		/// Takes the ids the server sends with the version check.
		/// </summary>
		public void SetServerData(int pInstanceId, int pNetworkId, int pZoneId, TrackingEnvironment pEnvironment)
		{
			InstanceId = pInstanceId;
			NetworkId = pNetworkId;
			ZoneId = pZoneId;
			GameEnvironment = (int)pEnvironment;
		}

		/// <summary>
		/// The player's id across the network: network, instance and player id joined by dashes.
		/// </summary>
		public string GetGNIP(int pPlayerId)
		{
			return NetworkId + "-" + InstanceId + "-" + pPlayerId;
		}
	}
}
