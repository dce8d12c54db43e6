/*
 * Collects FPS and memory statistics for named triggers and reports them to GRAC once enough
 * tracking time has built up. Starting a name creates a PerformanceTrackerVO, loads its stored
 * state from PlayerPrefs and registers it with the model's performanceTrackingComponent. Stopping
 * a name unregisters the tracker. Then it either sends the event and resets the tracker, or keeps
 * the totals. Either way the tracker is saved back to PlayerPrefs, so totals that fall short carry
 * over to the next start of that name.
 */
using ElroRia.Infernals.Tracking;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking.DeviceInfo;
using ElroRia.Hellraiser.Helpers.Utils;
using System.Collections.Generic;
using System.Globalization;
using ElroRia.Hellraiser.Tracking.VO;
using ElroRia.Hellraiser.Tracking.Enums;
using UnityEngine;
using ElroRia.Hellraiser.Tracking.CoreTrackingPartials;

namespace ElroRia.Hellraiser.Tracking.SubManagers
{
	public class PerformanceTrackerManager
	{
		TrackingManager manager;
		TrackingModel model;
		DeviceInfoModel _deviceInfos;

		public PerformanceTrackerManager(TrackingManager pManager, TrackingModel pModel)
		{
			manager = pManager;
			model = pModel;
		}

		/// <summary>
		/// Device info is looked up from Things on first access and then cached.
		/// </summary>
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
		/// PlayerPrefs key passed to every tracker load and save.
		/// </summary>
		const string PLAYER_PREFS_KEY = "PerformanceTrackers";

		Dictionary<string, PerformanceTrackerVO> trackers = new Dictionary<string, PerformanceTrackerVO>();
		/// <summary>
		/// Minimum TotalTrackingTime before an event is sent; it defaults to 60 and
		/// SetTrackingDelay replaces it.
		/// </summary>
		float performanceTrackingMinimumTime = 60f;

		public void SetTrackingDelay(float pPerformanceTrackingSendDelay)
		{
			performanceTrackingMinimumTime = pPerformanceTrackingSendDelay;
		}

		public void StartPerformanceTracking(Tracking.VO.FrameDelayedTrackingVO pVO)
		{
			StartPerformanceTracking(pVO.trackingTriggerName);
		}

		public void StartPerformanceTracking(string pName)
		{
			// Only one tracker per name runs at a time; a second start is ignored.
			if (trackers.ContainsKey(pName))
			{
				return;
			}

			PerformanceTrackerVO tracker = new PerformanceTrackerVO(pName);
			tracker.LoadFromPlayerPrefs(PLAYER_PREFS_KEY);
			trackers.Add(pName, tracker);
			model.performanceTrackingComponent.AddTracker(tracker);
		}

		public void StopPerformanceTracking(string pName)
		{
			// Stopping a name that was never started does nothing.
			if (!trackers.ContainsKey(pName))
			{
				return;
			}

			PerformanceTrackerVO tracker = trackers[pName];

			trackers.Remove(pName);
			model.performanceTrackingComponent.RemoveTracker(tracker);

			TrackPerformance(tracker);
		}

		private void TrackPerformance(PerformanceTrackerVO pTrackerVo)
		{
			model.performanceTrackingComponent.RemoveTracker(pTrackerVo);

			// With the default of 60, a tracker at 75 sends and resets, while one at 40 is only
			// saved and is loaded again on the next start.
			if (pTrackerVo.TotalTrackingTime >= performanceTrackingMinimumTime)
			{
				FPSAndMemoryUsageGRAC theEvent = manager.GetEvent<FPSAndMemoryUsageGRAC>(ETrackerType.GRAC);
				PopulateFPSAndMemoryUsageGRAC(pTrackerVo, theEvent);
				manager.Track(theEvent, ETrackerType.GRAC);
				// The reset comes before the save, so the stored totals start over after a send.
				pTrackerVo.Reset();
				pTrackerVo.SaveToPlayerPrefs(PLAYER_PREFS_KEY);
			}
			else
			{
				pTrackerVo.SaveToPlayerPrefs(PLAYER_PREFS_KEY);
			}

		}

		private void PopulateFPSAndMemoryUsage(PerformanceTrackerVO pTrackerVo, FPSAndMemoryUsage pEvent)
		{
			manager.FillBasics(pEvent);
			pEvent.Timestamp = TimeHelper.GetUnixNow();
			pEvent.Client_trigger_name = pTrackerVo.Name;
			pEvent.Fps = 0;
			pEvent.Fps_avg = pTrackerVo.AverageFPS.ToString(CultureInfo.InvariantCulture);
			pEvent.Fps_min = pTrackerVo.MinFPS.ToString(CultureInfo.InvariantCulture);
			pEvent.Fps_max = pTrackerVo.MaxFPS.ToString(CultureInfo.InvariantCulture);
			pEvent.Critical_frame_times_ratio = pTrackerVo.SlowFPS.ToString(CultureInfo.InvariantCulture);
			pEvent.Memory_usage = 0;
			pEvent.Memory_avg = Mathf.RoundToInt(pTrackerVo.AverageUsedMemory);
			pEvent.Memory_min = Mathf.RoundToInt(pTrackerVo.MinUsedMemory);
			pEvent.Memory_max = Mathf.RoundToInt(pTrackerVo.MaxUsedMemory);
		}

		private void PopulateFPSAndMemoryUsageGRAC(PerformanceTrackerVO pTrackerVo, FPSAndMemoryUsageGRAC pEvent)
		{
			manager.FillBasics(pEvent);
			pEvent.Timestamp = TimeHelper.GetUnixNow();
			pEvent.Client_trigger_name = pTrackerVo.Name;
			// The GRAC event takes FPS values as numbers, not strings, and adds platform and
			// device fields; memory values are rounded to the nearest int.
			pEvent.Fps_avg = pTrackerVo.AverageFPS;
			pEvent.Fps_min = pTrackerVo.MinFPS;
			pEvent.Fps_max = pTrackerVo.MaxFPS;
			pEvent.Critical_frame_times_ratio = pTrackerVo.SlowFPS;
			pEvent.Memory_avg = Mathf.RoundToInt(pTrackerVo.AverageUsedMemory);
			pEvent.Memory_min = Mathf.RoundToInt(pTrackerVo.MinUsedMemory);
			pEvent.Memory_max = Mathf.RoundToInt(pTrackerVo.MaxUsedMemory);
			pEvent.Platform_id = model.PlatformID_Infernals;
			pEvent.Device_model = deviceInfos.ProductModel;
			pEvent.Android_device_name = deviceInfos.ProductName;
		}

	}

}
