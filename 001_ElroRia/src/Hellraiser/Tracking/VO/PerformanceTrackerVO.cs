/*
 * Accumulates FPS and memory statistics: AddFrame and AddMemorySample fold each sample into
 * running sums, counts and min/max values, and the average properties divide those sums when read,
 * giving 0 while nothing is counted. Reset clears every field and also runs from the constructor.
 * SaveToPlayerPrefs and LoadFromPlayerPrefs round-trip all eleven fields as one semicolon-joined
 * string under pKey + "_" + Name, in an order the two methods share.
 */
using System.Globalization;
using UnityEngine;

namespace ElroRia.Hellraiser.Tracking.VO
{
	/// <summary>
	/// FPS and memory statistics of one trigger name. Frames and memory samples are added by the
	/// performance tracking component; the totals can be kept across sessions in PlayerPrefs.
	/// Memory values are in KB.
	/// </summary>
	public class PerformanceTrackerVO
	{
		/// <summary>
		/// A frame slower than this (below 20 FPS) counts as a critical frame.
		/// </summary>
		private const float SLOW_FRAME_SECONDS = 0.05f;

		public string Name { get; private set; }

		public float TotalTrackingTime { get; private set; }
		public int FrameCount { get; private set; }
		public int SlowFrameCount { get; private set; }
		public float MinFPS { get; private set; }
		public float MaxFPS { get; private set; }

		public int MemorySampleCount { get; private set; }
		private float _totalMemorySum;
		private float _freeMemorySum;
		private float _usedMemorySum;
		public float MinUsedMemory { get; private set; }
		public float MaxUsedMemory { get; private set; }

		public PerformanceTrackerVO(string pName)
		{
			Name = pName;
			Reset();
		}

		public float AverageFPS
		{
			// This is frames over summed seconds: 120 frames in 2.5 s give 48, not the mean of
			// each frame's FPS.
			get { return TotalTrackingTime > 0f ? FrameCount / TotalTrackingTime : 0f; }
		}

		/// <summary>
		/// The share of critical frames, 0 to 1.
		/// </summary>
		public float SlowFPS
		{
			get { return FrameCount > 0 ? (float)SlowFrameCount / FrameCount : 0f; }
		}

		public float AverageTotalMemory
		{
			get { return MemorySampleCount > 0 ? _totalMemorySum / MemorySampleCount : 0f; }
		}

		public float AverageFreeMemory
		{
			get { return MemorySampleCount > 0 ? _freeMemorySum / MemorySampleCount : 0f; }
		}

		public float AverageUsedMemory
		{
			get { return MemorySampleCount > 0 ? _usedMemorySum / MemorySampleCount : 0f; }
		}

		public void AddFrame(float pFrameSeconds)
		{
			// A zero duration would make 1/pFrameSeconds infinite, so such frames are dropped
			// without being counted.
			if (pFrameSeconds <= 0f)
			{
				return;
			}
			float lFps = 1f / pFrameSeconds;
			// The first frame seeds min and max; otherwise the reset value 0 would stay the
			// minimum forever.
			MinFPS = FrameCount == 0 ? lFps : Mathf.Min(MinFPS, lFps);
			MaxFPS = FrameCount == 0 ? lFps : Mathf.Max(MaxFPS, lFps);
			FrameCount++;
			TotalTrackingTime += pFrameSeconds;
			// A 0.06 s frame (about 16.7 FPS) counts as slow; exactly 0.05 s does not.
			if (pFrameSeconds > SLOW_FRAME_SECONDS)
			{
				SlowFrameCount++;
			}
		}

		public void AddMemorySample(float pTotalMemory, float pFreeMemory, float pUsedMemory)
		{
			// The first sample seeds the used-memory extremes, as in AddFrame.
			MinUsedMemory = MemorySampleCount == 0 ? pUsedMemory : Mathf.Min(MinUsedMemory, pUsedMemory);
			MaxUsedMemory = MemorySampleCount == 0 ? pUsedMemory : Mathf.Max(MaxUsedMemory, pUsedMemory);
			MemorySampleCount++;
			_totalMemorySum += pTotalMemory;
			_freeMemorySum += pFreeMemory;
			_usedMemorySum += pUsedMemory;
		}

		public void Reset()
		{
			TotalTrackingTime = 0f;
			FrameCount = 0;
			SlowFrameCount = 0;
			MinFPS = 0f;
			MaxFPS = 0f;
			MemorySampleCount = 0;
			_totalMemorySum = 0f;
			_freeMemorySum = 0f;
			_usedMemorySum = 0f;
			MinUsedMemory = 0f;
			MaxUsedMemory = 0f;
		}

		public void SaveToPlayerPrefs(string pKey)
		{
			// This order must match the indices read in LoadFromPlayerPrefs; counts are stored as
			// floats, and "R" with the invariant culture keeps the text parseable under any
			// locale.
			float[] lValues = { TotalTrackingTime, FrameCount, SlowFrameCount, MinFPS, MaxFPS, MemorySampleCount, _totalMemorySum, _freeMemorySum, _usedMemorySum, MinUsedMemory, MaxUsedMemory };
			string[] lTexts = new string[lValues.Length];
			for (int i = 0; i < lValues.Length; i++)
			{
				lTexts[i] = lValues[i].ToString("R", CultureInfo.InvariantCulture);
			}
			PlayerPrefs.SetString(pKey + "_" + Name, string.Join(";", lTexts));
		}

		/// <summary>
		/// Restores what SaveToPlayerPrefs stored under this key and name; nothing stored leaves
		/// the statistics empty.
		/// </summary>
		public void LoadFromPlayerPrefs(string pKey)
		{
			string[] lTexts = PlayerPrefs.GetString(pKey + "_" + Name, string.Empty).Split(';');
			// A missing key splits into one empty element, so this check returns early and keeps
			// the current values.
			if (lTexts.Length != 11)
			{
				return;
			}
			float[] lValues = new float[lTexts.Length];
			for (int i = 0; i < lTexts.Length; i++)
			{
				// A field that fails to parse becomes 0, and the other fields still load.
				float.TryParse(lTexts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out lValues[i]);
			}
			TotalTrackingTime = lValues[0];
			FrameCount = (int)lValues[1];
			SlowFrameCount = (int)lValues[2];
			MinFPS = lValues[3];
			MaxFPS = lValues[4];
			MemorySampleCount = (int)lValues[5];
			_totalMemorySum = lValues[6];
			_freeMemorySum = lValues[7];
			_usedMemorySum = lValues[8];
			MinUsedMemory = lValues[9];
			MaxUsedMemory = lValues[10];
		}
	}
}
