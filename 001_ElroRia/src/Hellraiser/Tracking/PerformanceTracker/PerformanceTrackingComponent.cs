using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Tracking.VO;
using UnityEngine;

namespace ElroRia.Hellraiser.Tracking.PerformanceTracker
{
	/// <summary>
	/// Feeds every frame's duration to the registered trackers and a memory sample once a second.
	/// TrackingModel creates it on first use.
	/// </summary>
	public class PerformanceTrackingComponent : MonoBehaviour
	{
		private const float MEMORY_SAMPLE_INTERVAL = 1f;

		private readonly List<PerformanceTrackerVO> _trackers = new List<PerformanceTrackerVO>();
		private float _timeToMemorySample;

		public void AddTracker(PerformanceTrackerVO pTracker)
		{
			if (!_trackers.Contains(pTracker))
			{
				_trackers.Add(pTracker);
			}
		}

		public void RemoveTracker(PerformanceTrackerVO pTracker)
		{
			_trackers.Remove(pTracker);
		}

		/// <summary>
		/// Takes a memory sample for this tracker now, in KB.
		/// </summary>
		public void ForceSampleMemory(PerformanceTrackerVO pTracker)
		{
			var lInfo = GC.GetGCMemoryInfo();
			float lTotal = lInfo.TotalAvailableMemoryBytes / 1024f;
			float lUsed = GC.GetTotalMemory(false) / 1024f;
			pTracker.AddMemorySample(lTotal, lTotal - lUsed, lUsed);
		}

		void Update()
		{
			float lFrameSeconds = Time.unscaledDeltaTime;
			_timeToMemorySample -= lFrameSeconds;
			bool lSampleMemory = _timeToMemorySample <= 0f;
			if (lSampleMemory)
			{
				_timeToMemorySample = MEMORY_SAMPLE_INTERVAL;
			}
			for (int i = 0; i < _trackers.Count; i++)
			{
				_trackers[i].AddFrame(lFrameSeconds);
				if (lSampleMemory)
				{
					ForceSampleMemory(_trackers[i]);
				}
			}
		}
	}
}
