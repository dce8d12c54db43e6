/*
 * Measures how long named loading phases take, using one Stopwatch per name, and sends each
 * finished measurement to GRAC as a loading-time event through the TrackingManager. The UI
 * variants first ask UiElementsToTrackConfig whether the name is tracked, while the plain variants
 * time any name. A start must come before the stop for the same name. The VO overloads pass on the
 * trigger name, so they can serve as frame-delayed callbacks.
 */
using ElroRia.Infernals.Tracking;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.Helpers.Utils;
using System.Collections.Generic;
using System.Diagnostics;
using ElroRia.Hellraiser.Tracking.Enums;
using ElroRia.Hellraiser.Tracking.SOs;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;

namespace ElroRia.Hellraiser.Tracking.SubManagers
{
	public class LoadingTimesTrackerManager
	{
		TrackingManager manager;
		UiElementsToTrackConfig uiElementsToTrackConfig;
		DeviceInfoModel _deviceInfos;
		TrackingModel model;

		public LoadingTimesTrackerManager(TrackingManager pManager, TrackingModel pModel, UiElementsToTrackConfig pUiElementsToTrackConfig)
		{
			manager = pManager;
			model = pModel;
			uiElementsToTrackConfig = pUiElementsToTrackConfig;
		}

		private DeviceInfoModel deviceInfos
		{
			get
			{
				// Device info is fetched from Things on first use and then cached.
				if (_deviceInfos == null)
				{
					_deviceInfos = Things.Get<DeviceInfoModel>();
				}

				return _deviceInfos;
			}
		}

		/// <summary>
		/// Running timers keyed by name; a name stays here only between its start and its stop.
		/// </summary>
		Dictionary<string, Stopwatch> loadingTimeTrackers = new Dictionary<string, Stopwatch>();

		public void StartTrackingLoadingUI(string pName)
		{
			if (uiElementsToTrackConfig.ShouldTrack(pName))
			{
				StartTrackingLoading(pName);
			}
		}

		public void StartTrackingLoading(string pName)
		{
			// A repeated start for a name already being timed is ignored, so the first start time
			// is kept.
			if (loadingTimeTrackers.ContainsKey(pName))
			{
				return;
			}
			Stopwatch stopwatch = new Stopwatch();
			stopwatch.Start();
			loadingTimeTrackers.Add(pName, stopwatch);
		}

		public void StopTrackingLoadingUI(Tracking.VO.FrameDelayedTrackingVO pVO)
		{
			StopTrackingLoadingUI(pVO.trackingTriggerName);
		}

		public void StopTrackingLoadingUI(string pName)
		{
			if (uiElementsToTrackConfig.ShouldTrack(pName))
			{
				StopTrackingLoading(pName);
			}

		}

		public void StopTrackingLoading(Tracking.VO.FrameDelayedTrackingVO pVO)
		{
			StopTrackingLoading(pVO.trackingTriggerName);
		}

		public void StopTrackingLoading(string pName)
		{
			// A stop with no matching start does nothing.
			if (!loadingTimeTrackers.ContainsKey(pName))
			{
				return;
			}

			Stopwatch stopwatch = loadingTimeTrackers[pName];
			stopwatch.Stop();
			// Removing the entry lets the same name be timed again later.
			loadingTimeTrackers.Remove(pName);

			TrackLoadingTime(pName, stopwatch.ElapsedMilliseconds);
		}

		private void TrackLoadingTime(string pName, float pTime)
		{
			EventLoadingTimes theEvent = manager.GetEvent<EventLoadingTimes>(ETrackerType.GRAC);
			PopulateEventLoadingTimes(theEvent, pName, pTime);
			manager.Track(theEvent, ETrackerType.GRAC);
		}

		private void PopulateEventLoadingTimes(EventLoadingTimes pEvent, string pName, float pTime)
		{
			manager.FillBasics(pEvent);
			pEvent.Gamestate_name = pName;
			pEvent.Timestamp = TimeHelper.GetUnixNow();
			// Milliseconds were widened to float on the way in and are truncated back to int here;
			// 1234 ms is sent as 1234.
			pEvent.Loading_time_ms = (int)pTime;
			pEvent.Platform_id = model.PlatformID_Infernals;
			pEvent.Device_model = deviceInfos.ProductModel;
			pEvent.Android_device_name = deviceInfos.ProductName;
		}


	}

}
