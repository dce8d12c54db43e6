/*
 * Builds analytics events for the game client and hands them to tracking services registered under
 * an ETrackerType key. Each event is taken from its service with GetEvent, given shared identity
 * fields by a FillBasics overload, filled in, and passed to Track under the same key. If no
 * service is registered for a key, the event is never delivered. Data models are looked up lazily
 * from Things on first access and cached. Time-based events wait in a queue keyed by session time
 * in milliseconds and run from Tick. Frame-delayed calls run from UpdateTick, and shop, Facebook,
 * performance and loading-time work goes to sub-managers that receive this instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Core.Tracking;
using Elroria.Core.Tracking;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models;
using ElroRia.Hellraiser.FileLoading.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.Tracking.EventPartials;
using ElroRia.Hellraiser.Tracking.SOs;
using ElroRia.Hellraiser.Tracking.SubManagers;
using ElroRia.Hellraiser.Tracking.VO;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ServerSelectionDialog;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.Infernals.Tracking;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.SimpleLogger;
using Thrift.Protocol;
using UnityEngine;

namespace ElroRia.Hellraiser.Tracking
{
	/// <summary>
	/// Central entry point for tracking, so callers never talk to individual tracking services or
	/// sub-managers directly.
	/// </summary>
	public class TrackingManager
	{
		/// <summary>
		/// Set only by StartPreloadAssetBundleTimer. If that is never called it stays 0, and
		/// TrackLoginTime then measures from the start of Time.unscaledTime.
		/// </summary>
		public float TimeStartPreloadAssetBundles { get; private set; }

		private TrackingModel model;
		private AccountDataModel _account;
		private DeviceInfoModel _deviceInfos;
		private VersionsModel _versions;
		private FileDataModel _fileDataModel;

		/// <summary>
		/// Registry of tracking services. AddTracker keeps the first service added for a key and
		/// ignores later ones.
		/// </summary>
		private readonly Dictionary<ETrackerType, ITrackingService> trackerList =
			new Dictionary<ETrackerType, ITrackingService>();

		/// <summary>
		/// Keys are absolute session times in milliseconds, kept in ascending order. Actions due at
		/// exactly the same time share one list, because SortedList rejects duplicate keys.
		/// </summary>
		private SortedList<float, List<Action>> timedTrackerList = new SortedList<float, List<Action>>();

		private PerformanceTrackerManager performanceTrackerManager;
		private TrackAfterFramesManager trackAfterFramesManager;
		private LoadingTimesTrackerManager loadingTimesTrackerManager;
		private ShopTrackerManager shopTrackerManager;
		private FacebookTrackerManager facebookTrackerManager;

		/// <summary>
		/// Incremented before each client funnel event and sent as Gamestate_count_session, so the
		/// first funnel event of a session carries 1.
		/// </summary>
		private int countOfStatesInThisSession;
		private UiElementsToTrackConfig _uiElementsToTrackConfig;

		/// <summary>
		/// The config is loaded before the sub-managers are built because
		/// loadingTimesTrackerManager needs it. The sub-managers get this instance so they can call
		/// back into GetEvent, FillBasics and Track.
		/// </summary>
		public TrackingManager(TrackingModel trackingModel)
		{
			_uiElementsToTrackConfig = Resources.Load<UiElementsToTrackConfig>("Settings/UiElementsToTrackConfig");

			model = trackingModel;
			model.IsNanigansLaunched = false;

			performanceTrackerManager = new PerformanceTrackerManager(this, model);
			trackAfterFramesManager = new TrackAfterFramesManager();
			loadingTimesTrackerManager = new LoadingTimesTrackerManager(this, model, _uiElementsToTrackConfig);
			shopTrackerManager = new ShopTrackerManager(this, trackingModel);
			facebookTrackerManager = new FacebookTrackerManager(this);
		}

		/// <summary>
		/// Resolved from Things on first use and cached. If the lookup returns null, the next
		/// access tries again.
		/// </summary>
		public AccountDataModel Account
		{
			get
			{
				if (_account == null)
				{
					_account = Things.Get<AccountDataModel>();
				}

				return _account;
			}
		}

		public DeviceInfoModel deviceInfos
		{
			get
			{
				if (_deviceInfos == null)
				{
					_deviceInfos = Things.Get<DeviceInfoModel>();
				}

				return _deviceInfos;
			}
		}

		/// <summary>
		/// Uses invariant formatting so the numeric hash reads the same whatever the device locale.
		/// </summary>
		private string AccountHash
		{
			get
			{
				return Account.AccountDataVo.AccountHash.ToString(NumberFormatInfo.InvariantInfo);
			}
		}

		private VersionsModel versions
		{
			get
			{
				if (_versions == null)
				{
					_versions = Things.Get<VersionsModel>();
				}

				return _versions;
			}
		}

		private FileDataModel fileDataModel
		{
			get
			{
				if (_fileDataModel == null)
				{
					_fileDataModel = Things.Get<FileDataModel>();
				}

				return _fileDataModel;
			}
		}

		/// <summary>
		/// Only the performance send delay is taken from the balancing constants.
		/// </summary>
		public void UpdateData(BalancingConstants newData)
		{
			performanceTrackerManager.SetTrackingDelay(newData.PerformanceTrackingSendDelay.value);
		}

		public void AddTracker(ITrackingService pTracker, ETrackerType pName)
		{
			if (!trackerList.ContainsKey(pName))
			{
				trackerList.Add(pName, pTracker);
			}
		}

		/// <summary>
		/// With no service for the key, default(T) is null for these event classes, so a fresh new
		/// T() is returned. That lets callers fill it without null checks, but Track will then
		/// discard it for the same key. A service-provided event is reset first when it implements
		/// IResetable.
		/// </summary>
		public T GetEvent<T>(ETrackerType pTrackerName) where T : TBase, new()
		{
			if (!trackerList.ContainsKey(pTrackerName))
			{
				T defaultEvent = default(T);
				return defaultEvent != null ? defaultEvent : new T();
			}

			ITrackingService trackingService = trackerList[pTrackerName];
			var e = trackingService.GetEvent<T>();

			if (e is IResetable)
			{
				(e as IResetable).Reset();
			}

			return e;
		}

		/// <summary>
		/// Events for unregistered keys are dropped silently, with no error or queueing.
		/// </summary>
		public void Track<T>(T trackingEvent, ETrackerType pTrackerName) where T : TBase
		{
			if (!trackerList.ContainsKey(pTrackerName))
			{
				return;
			}

			ITrackingService trackerManager = trackerList[pTrackerName];
			trackerManager.Track(trackingEvent);
		}


		/// <summary>
		/// Turns a relative delay into an absolute session time. For example, with SessionLengthMs
		/// at 5000 and a delay of 60 s, the key is 65000. Equal float keys are grouped under one
		/// list.
		/// </summary>
		private void AddTimedTracking(float timeToExecInSecondsAfterNow, Action action)
		{
			float timeToExecInMillisecondsAfterNow = model.SessionLengthMs + timeToExecInSecondsAfterNow * 1000;

			List<Action> actions;
			if (timedTrackerList.TryGetValue(timeToExecInMillisecondsAfterNow, out actions))
			{
				actions.Add(action);
			}
			else
			{
				var newActions = new List<Action>();
				newActions.Add(action);
				timedTrackerList.Add(timeToExecInMillisecondsAfterNow, newActions);
			}
		}

		/// <summary>
		/// An entry fires once model.SessionLengthMs reaches its key. With session time 61000 and
		/// keys 35000 and 65000, only the 35000 actions run. Due keys are collected first and
		/// removed before any action runs. This avoids changing the SortedList during enumeration,
		/// which would throw, and means an action that schedules more timed tracking adds to a list
		/// that is no longer being read.
		/// </summary>
		public void Tick(float deltaSecond)
		{
			var sessionLength = model.SessionLengthMs;

			//collect actions to call
			var keys = new List<float>();
			var actions = new List<Action>();
			foreach (var tracker in timedTrackerList)
			{
				if (tracker.Key <= sessionLength)
				{
					keys.Add(tracker.Key);
					actions.AddRange(tracker.Value);
				}
			}

			//delete tracker
			for (var i = 0; i < keys.Count; i++)
			{
				var index = keys[i];
				timedTrackerList.Remove(index);
			}

			for (var i = 0; i < actions.Count; i++)
			{
				var action = actions[i];
				action();
			}
		}

		/// <summary>
		/// Advances the frame-delayed start/stop queue by one step on each call.
		/// </summary>
		public void UpdateTick(float pFrameTime)
		{
			trackAfterFramesManager.Tick();
		}

		/// <summary>
		/// Builds a ClientError on the GRAC service. StackTrace is always empty, so any trace must
		/// already be inside the description text, as MonitorErrors does.
		/// </summary>
		public void TrackErrorWithCode(LoggerTags system, string descriptiveAndVerboseLogMessage, int errorId)
		{
			ClientError trackingMessage = GetEvent<ClientError>(ETrackerType.GRAC);

			FillBasics(trackingMessage);

			trackingMessage.Account_hash = AccountHash;
			trackingMessage.Connection_type_name = deviceInfos.ConnectionType;
			trackingMessage.Platform_id = model.PlatformID_Infernals;
			trackingMessage.Timestamp = TimeHelper.GetUnixNow();
			trackingMessage.System = system.ToString();
			trackingMessage.ErrorId = errorId;
			trackingMessage.ErrorDescription = descriptiveAndVerboseLogMessage;
			trackingMessage.StackTrace = string.Empty;

			Track(trackingMessage, ETrackerType.GRAC);
		}

		/// <summary>
		/// Delegates to TrackErrorWithCode with error id -1.
		/// </summary>
		public void TrackError(LoggerTags system, string descriptiveAndVerboseLogMessage)
		{
			TrackErrorWithCode(system, descriptiveAndVerboseLogMessage, -1);
		}

		/// <summary>
		/// Has the shape of a Unity log callback. Only LogType.Exception entries are reported;
		/// errors, warnings and plain logs are ignored. The stack trace is folded into the
		/// description under a fixed error id.
		/// </summary>
		public void MonitorErrors(string logString, string stackTrace, LogType type)
		{
			if (type == LogType.Exception)
			{
				string error = "Unhandled " + logString + ":\n" + stackTrace;
				TrackErrorWithCode(LoggerTags.CLIENT, error, -26);
			}
		}


		/// <summary>
		/// Sends one connection event now with Delay 0. Two more are queued for 60 s and 120 s of
		/// session time, with Delay carrying the offset in milliseconds. The later two fire only if
		/// Tick keeps running.
		/// </summary>
		public void StartTrackingConnection()
		{
			TrackConnection(0);
			AddTimedTracking(60, delegate { TrackConnection(60 * 1000); });
			AddTimedTracking(120, delegate { TrackConnection(120 * 1000); });
		}

		/// <summary>
		/// RoundTime, Downloadrate, Bluebox, Referrer, Cid and Tid are always sent as fixed zero or
		/// empty values.
		/// </summary>
		private void TrackConnection(int delay)
		{
			Connection trackingMessage = GetEvent<Connection>(ETrackerType.GGSBI);

			FillBasics(trackingMessage);

			trackingMessage.PlayerId = Account.PlayerId.ToString();
			trackingMessage.Lang = model.CurrentLanguage;

			trackingMessage.ConTime = model.ConnectionTime;
			trackingMessage.RoundTime = "0";
			trackingMessage.Downloadrate = 0;
			trackingMessage.Bluebox = 0;
			trackingMessage.Delay = delay;

			trackingMessage.ClientTimeZone = model.TimezoneOffset;
			trackingMessage.AccountHash = AccountHash;
			trackingMessage.DeviceId = deviceInfos.DeviceCategory;

			trackingMessage.StoreId = model.StoreId;
			trackingMessage.ConnectionType = deviceInfos.ConnectionType;
			trackingMessage.Referrer = string.Empty;
			trackingMessage.Client_timestamp = TimeHelper.GetUnixNow();
			trackingMessage.Cid = string.Empty;
			trackingMessage.Tid = string.Empty;

			Track(trackingMessage, ETrackerType.GGSBI);
		}

		#region Game payment
		/// <summary>
		/// The shop sub-manager receives the lazily resolved device info so it does not look it up
		/// itself.
		/// </summary>
		public void TrackGamePaymentShopClick(int clickSourceId, int clickTimeInSeconds)
		{
			shopTrackerManager.TrackGamePaymentShopClick(clickSourceId, clickTimeInSeconds, deviceInfos);
		}

		public void TrackCheckOut()
		{
			shopTrackerManager.TrackCheckOut();
		}

		public void TrackShopLoaded()
		{
			shopTrackerManager.TrackShopLoaded(deviceInfos);
		}

		public void TrackShopClick(int shopCategoryId)
		{
			shopTrackerManager.TrackShopClick(shopCategoryId);
		}
		#endregion

		#region Facebook
		/// <summary>
		/// The Facebook methods pass their arguments straight to facebookTrackerManager.
		/// </summary>
		public void TrackPayUser(long accountHash, int playerId, int numItems)
		{
			facebookTrackerManager.SendPurchaseEvent(accountHash, playerId, numItems);
		}

		public void TrackAchievedLevel(long accountHash, int playerId, int level)
		{
			facebookTrackerManager.SendAchievedLevelEvent(accountHash, playerId, level);
		}

		public void TrackFacebookConnection(EFacebookConnectionState state)
		{
			facebookTrackerManager.TrackFacebookConnection(state);
		}

		public void TrackFacebookUserData()
		{
			facebookTrackerManager.TrackFacebookUserData();
		}
		#endregion

		public void TrackClientFunnelUI(string pDialogName, string step)
		{
		}

		/// <summary>
		/// Sends the enum member's name as the step string.
		/// </summary>
		public void TrackClientFunnel(EClientFunnelStep step)
		{
			TrackClientFunnel(step.ToString());
		}

		/// <summary>
		/// The counter is bumped before the event is populated, so the event carries the count
		/// including itself.
		/// </summary>
		public void TrackClientFunnel(string step)
		{
			countOfStatesInThisSession++;

			var tracking = GetEvent<Elroria.Core.Tracking.ClientFunnel>(ETrackerType.GGSBI);
			PopulateClientFunnelEvent(tracking, step);
			Track(tracking, ETrackerType.GGSBI);
		}

		/// <summary>
		/// Queues nine playtime funnel events from 30 s to 3600 s, each relative to the session
		/// time at the moment of the call. The queue does no de-duplication, so calling this twice
		/// schedules every step twice.
		/// </summary>
		public void StartTrackClientFunnelPlayTime()
		{
			AddTimedTracking(30, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_0_5_MINUTE); });
			AddTimedTracking(60, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_1_MINUTE); });
			AddTimedTracking(120, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_2_MINUTES); });
			AddTimedTracking(300, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_5_MINUTES); });
			AddTimedTracking(600, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_10_MINUTES); });
			AddTimedTracking(900, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_15_MINUTES); });
			AddTimedTracking(1800, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_30_MINUTES); });
			AddTimedTracking(2700, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_45_MINUTES); });
			AddTimedTracking(3600, delegate { TrackClientFunnelPlayTime(EClientFunnelStep.PLAYTIME_60_MINUTES); });
		}

		/// <summary>
		/// Same as TrackClientFunnel(string), but reached only from the timed queue set up in
		/// StartTrackClientFunnelPlayTime.
		/// </summary>
		private void TrackClientFunnelPlayTime(EClientFunnelStep step)
		{
			countOfStatesInThisSession++;

			var tracking = GetEvent<Elroria.Core.Tracking.ClientFunnel>(ETrackerType.GGSBI);
			PopulateClientFunnelEvent(tracking, step.ToString());
			Track(tracking, ETrackerType.GGSBI);
		}

		/// <summary>
		/// Application pause and resume are reported as ordinary client funnel steps and also raise
		/// the session state count.
		/// </summary>
		public void TrackApplicationPaused()
		{
			TrackClientFunnel(EClientFunnelStep.APP_GOES_BACKGROUND);
		}

		public void TrackApplicationResumed()
		{
			TrackClientFunnel(EClientFunnelStep.APP_GOES_FOREGROUND);
		}

		/// <summary>
		/// Client_language_code prefers the language chosen in the server selection dialog.
		/// Device_language_code always comes from the OS system language, so the two can differ.
		/// </summary>
		private void PopulateClientFunnelEvent(Elroria.Core.Tracking.ClientFunnel pEventVO, string step)
		{
			FillBasics(pEventVO);

			pEventVO.Account_hash = AccountHash;
			pEventVO.Client_timestamp = TimeHelper.GetUnixNow();
			pEventVO.Client_version = versions.CurrentClientVersion;
			pEventVO.Client_language_code = GetGameLanguage();
			pEventVO.Connection_type_name = deviceInfos.ConnectionType;
			pEventVO.Device_id = deviceInfos.DeviceCategory;
			pEventVO.Device_language_code = LanguageCodeConverters.UnityToISO(Application.systemLanguage);
			pEventVO.Gamestate_count_session = countOfStatesInThisSession;
			pEventVO.Gamestate_name = step;
			pEventVO.Install_source_name = model.StoreId.ToString();
			pEventVO.Platform_id = model.PlatformID_GGS;
			pEventVO.Session_count = model.SessionCount;
			pEventVO.Session_length_ms = model.SessionLengthMs;
			pEventVO.Session_type_name = model.SessionType.ToString();
			pEventVO.Website_id = model.WebsiteID;
		}

		/// <summary>
		/// Which overload runs depends on the static type of the argument at the call site. This
		/// one writes only the zone, game, network and instance ids.
		/// </summary>
		public void FillBasics(ITrackingEventINGZ ev)
		{
			ev.ZoneId = model.ZoneId;
			ev.GameId = model.GameId;
			ev.NetworkId = model.NetworkId;
			ev.InstanceId = model.InstanceId;
		}

		public void FillBasics(ITrackingEventPINGZ ev)
		{
			// The cast is required: without it, overload resolution would pick this same method
			// and recurse endlessly.
			FillBasics((ITrackingEventINGZ) ev);
			ev.SetPlayerId(Account.PlayerId);
		}

		/// <summary>
		/// Sets only the client version and environment; the identity fields are not touched.
		/// </summary>
		public void FillBasics(IGameTrackingEvent ev)
		{
			ev.Client_version = versions.CurrentClientVersion;
			ev.Environment = model.GameEnvironment;
		}

		/// <summary>
		/// Uses the string stored in Things under CHOSEN_LANGUAGE when one exists, otherwise the
		/// system language as an ISO code.
		/// </summary>
		private string GetGameLanguage()
		{
			if (Things.Has<string>(ServerSelectionDialog.CHOSEN_LANGUAGE))
			{
				return Things.Get<string>(ServerSelectionDialog.CHOSEN_LANGUAGE);
			}

			return LanguageCodeConverters.UnityToISO(Application.systemLanguage);
		}

		/// <summary>
		/// Queues a start that runs after pFrames calls to UpdateTick (3 by default) instead of
		/// immediately.
		/// </summary>
		public void StartPerformanceTrackingAfterFrames(string pName, int pFrames = 3)
		{
			trackAfterFramesManager.AddStart(
				new FrameDelayedTrackingVO(pName, pFrames, performanceTrackerManager.StartPerformanceTracking));
		}


		public void StartPerformanceTracking(string pName)
		{
			performanceTrackerManager.StartPerformanceTracking(pName);
		}

		public void StopPerformanceTracking(string pName)
		{
			performanceTrackerManager.StopPerformanceTracking(pName);
		}

		public void StartTrackingLoadingUI(string pName)
		{
			loadingTimesTrackerManager.StartTrackingLoadingUI(pName);
		}

		public void StartTrackingLoading(string pName)
		{
			loadingTimesTrackerManager.StartTrackingLoading(pName);
		}

		public void StopTrackingLoadingUI(string pName)
		{
			loadingTimesTrackerManager.StopTrackingLoadingUI(pName);
		}

		/// <summary>
		/// The delayed stops use the same frame queue as the delayed starts, each with its own
		/// frame count.
		/// </summary>
		public void StopTrackingLoadingAfterFrames(string pName, int pFrames = 3)
		{
			trackAfterFramesManager.AddStop(
				new FrameDelayedTrackingVO(pName, pFrames, loadingTimesTrackerManager.StopTrackingLoading));
		}

		public void StopTrackingLoadingUIAfterFrames(string pName, int pFrames = 3)
		{
			trackAfterFramesManager.AddStop(
				new FrameDelayedTrackingVO(pName, pFrames, loadingTimesTrackerManager.StopTrackingLoadingUI));
		}

		public void StopTrackingLoading(string pName)
		{
			loadingTimesTrackerManager.StopTrackingLoading(pName);
		}

		/// <summary>
		/// Reads TrackingModel from Things for language and store id, while other fields come from
		/// the model field. Screen size is converted from cm to mm by multiplying by 10, so 6.53 cm
		/// becomes 65. Free memory is meminfo's memfree divided by 1024 with integer truncation.
		/// </summary>
		public void TrackDeviceInfo(long accountHash)
		{
			TrackingModel trackingModel = Things.Get<TrackingModel>();
			UnityDeviceInformation trackingMessage = GetEvent<UnityDeviceInformation>(ETrackerType.GGSBI);

			int cmToMm = 10;

			FillBasics(trackingMessage);
			trackingMessage.PlayerId = trackingMessage.PlayerId;
			trackingMessage.Client_timestamp = TimeHelper.GetUnixNow();
			trackingMessage.Account_hash = accountHash.ToString();
			trackingMessage.Platform_id = model.PlatformID_GGS;
			trackingMessage.Device_id = deviceInfos.DeviceCategory;
			trackingMessage.Device_unique_id = deviceInfos.UniqueId;
			trackingMessage.Device_language = TryGetLanguage(trackingModel);
			trackingMessage.Device_os = deviceInfos.OS;
			trackingMessage.Device_model = deviceInfos.ProductModel;
			trackingMessage.Screen_dpi = (int) deviceInfos.DPI;
			trackingMessage.Screen_resolution_x = (int) deviceInfos.Resolution.x;
			trackingMessage.Screen_resolution_y = (int) deviceInfos.Resolution.y;
			trackingMessage.Screen_size_x = (int) (deviceInfos.ScreenSizeCm.x * cmToMm);
			trackingMessage.Screen_size_y = (int) (deviceInfos.ScreenSizeCm.y * cmToMm);
			trackingMessage.Cpu_name = deviceInfos.CPUArchitecture;
			trackingMessage.Processor_count = deviceInfos.CPUProcessorCount;
			trackingMessage.Cpu_memory_total = deviceInfos.CPUMemorySize;
			int freeMemoryInMb = 0;
			meminfo.getMemInfo();
			freeMemoryInMb = meminfo.minf.memfree / 1024;

			trackingMessage.Cpu_memory_free = freeMemoryInMb;
			// The boolean is sent as 1 or 0 because the event field is numeric.
			trackingMessage.Is_64bit = deviceInfos.Is64Bit ? 1 : 0;
			trackingMessage.Gpu_name = deviceInfos.GPUName;
			trackingMessage.Gpu_vendor = deviceInfos.GPUVendor;
			trackingMessage.Gpu_version = deviceInfos.GPUVersion;
			trackingMessage.Gpu_memory = deviceInfos.GPUMemorySize;
			trackingMessage.Android_device_name = deviceInfos.AndroidDevice;
			trackingMessage.Store_id = trackingModel.StoreId;
			trackingMessage.Advertiser_id = deviceInfos.AdvertisingIdentifier;
			trackingMessage.Advertiser_vendor = deviceInfos.AdvertisingVendor;

			Track(trackingMessage, ETrackerType.GGSBI);
		}

		/// <summary>
		/// Falls back to the system language when CurrentLanguage is null or empty.
		/// </summary>
		private static string TryGetLanguage(TrackingModel trackingModel)
		{
			var language = trackingModel.CurrentLanguage;
			if (string.IsNullOrEmpty(language))
			{
				language = LanguageCodeConverters.UnityToISO(Application.systemLanguage);
			}

			return language;
		}

		/// <summary>
		/// Proceeds only while model.IsFirstLoginTimeTracked is true and clears it right away, so
		/// repeated calls send nothing until something sets the flag again. Time is measured from
		/// StartPreloadAssetBundleTimer. For example, 12.3456 s gives LoginTime 12 and LoginTimeMs
		/// 12345, both truncated.
		/// </summary>
		public void TrackLoginTime()
		{
			if (!model.IsFirstLoginTimeTracked)
			{
				return;
			}

			model.IsFirstLoginTimeTracked = false;

			MobileLoginTime tracking = GetEvent<MobileLoginTime>(ETrackerType.GGSBI);

			float ownLoginTime = Time.unscaledTime - TimeStartPreloadAssetBundles;

			FillBasics(tracking);
			tracking.AccountHash = Account.AccountDataVo.AccountHash.ToString();
			tracking.Lang = model.CurrentLanguage;
			tracking.DeviceId = deviceInfos.DeviceCategory;
			tracking.StoreId = model.StoreId;
			tracking.Client_timestamp = TimeHelper.GetUnixNow();
			tracking.LoginTime = (int) ownLoginTime;
			tracking.LoginTimeMs = (int) (ownLoginTime * 1000);
			SetDownloadStats(tracking);
			tracking.ConnectionType = deviceInfos.ConnectionType;
			tracking.SessionTypeId = model.SessionType;
			Track(tracking, ETrackerType.GGSBI);
		}

		/// <summary>
		/// Resets the counters, then splits the download records into cache hits and external
		/// downloads. Only external downloads add to the duration. The rate is external kilobytes
		/// per second: 2,048,000 bytes over 4000 ms is 2000 KB / 4 s = 500. The clamp keeps the
		/// result from going below 0.
		/// </summary>
		private void SetDownloadStats(MobileLoginTime tracking)
		{
			tracking.DownloadContentSizeExternal = 0;
			tracking.DownloadContentSizeLocal = 0;
			tracking.DownloadContentAmountExternal = 0;
			tracking.DownloadContentAmountLocal = 0;

			float totalDownloadDurationInMilliseconds = 0.0f;
			if (fileDataModel.DownloadStats != null)
			{
				foreach (DownloadStatsVO downloadStats in fileDataModel.DownloadStats)
				{
					if (downloadStats.LoadedFromCache)
					{
						tracking.DownloadContentSizeLocal += downloadStats.FileSizeInBytes;
						tracking.DownloadContentAmountLocal++;
					}
					else
					{
						tracking.DownloadContentSizeExternal += downloadStats.FileSizeInBytes;
						tracking.DownloadContentAmountExternal++;
						totalDownloadDurationInMilliseconds += downloadStats.DownloadDurationInMilliseconds;
					}
				}
			}

			float totalDownloadDurationInSeconds = totalDownloadDurationInMilliseconds / 1000;
			float totalDownloadSizeInKilobytes = tracking.DownloadContentSizeExternal * 1.0f / 1024;
			//Kb/s
			tracking.DownloadRate =
				Mathf.Clamp((int) (totalDownloadSizeInKilobytes / totalDownloadDurationInSeconds), 0, int.MaxValue);
		}

		//Preload AssetBundle
		public void StartPreloadAssetBundleTimer()
		{
			// Uses unscaled time so the measurement is not affected by Time.timeScale.
			TimeStartPreloadAssetBundles = Time.unscaledTime;
		}

		public void StopPreloadAssetBundleTimer()
		{
		}

		/// <summary>
		/// The feedback text and source language are passed through unchanged; no other identity
		/// fields are set beyond FillBasics.
		/// </summary>
		public void TrackUserFeedback(string feedbackText, string sourceLanguage, FeedbackSource sourceId)
		{
			Feedback tracking = GetEvent<Feedback>(ETrackerType.GGSBI);

			FillBasics(tracking);
			tracking.Client_timestamp = TimeHelper.GetUnixNow();
			tracking.Feedback_data = feedbackText;
			tracking.Feedback_source_language_code = sourceLanguage;
			tracking.Feedback_source_id = sourceId;
			Track(tracking, ETrackerType.GGSBI);
		}

		/// <summary>
		/// source defaults to null and is forwarded as is.
		/// </summary>
		public void TrackAppRating(string dialog, string action, string source = null)
		{
			EventDialogue tracking = GetEvent<EventDialogue>(ETrackerType.GGSBI);
			FillBasics(tracking);
			tracking.Platform_id = model.PlatformID_Infernals;
			tracking.Client_timestamp = TimeHelper.GetUnixNow();
			tracking.Platform_id = model.PlatformID_Infernals;
			tracking.Dialogue_name = dialog;
			tracking.Action_type_name = action;
			tracking.Source = source;
			Track(tracking, ETrackerType.GGSBI);
		}

		/// <summary>
		/// Subscribes with +=, so each call adds another handler. Calling it twice would track
		/// every logged error twice.
		/// </summary>
		public void InitListeners()
		{
			LoggerUtil.OnErrorWithCode += TrackErrorWithCode;
			LoggerUtil.OnError += TrackError;
		}
	}
}
