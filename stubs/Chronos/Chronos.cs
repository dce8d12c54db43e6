// Replacement for the Chronos time-control library: a Timekeeper that hands out named global clocks,
// each following the engine's Time and stopping while paused.
using System.Collections.Generic;
using UnityEngine;

namespace Chronos
{
	public class Singleton<T> where T : class, new()
	{
		private static T s_instance;

		public static T instance
		{
			get
			{
				if (s_instance == null) s_instance = new T();
				return s_instance;
			}
		}
	}

	public class GlobalClock
	{
		public GlobalClock(string pKey)
		{
			key = pKey;
		}

		public string key { get; private set; }
		public bool paused { get; set; }
		public float deltaTime { get { return paused ? 0f : Time.deltaTime; } }
		public float unscaledTime { get { return Time.unscaledTime; } }
	}

	public class Timekeeper : Singleton<Timekeeper>
	{
		private readonly Dictionary<string, GlobalClock> _clocks = new Dictionary<string, GlobalClock>();

		public GlobalClock Clock(string pKey)
		{
			GlobalClock lClock;
			if (!_clocks.TryGetValue(pKey, out lClock))
			{
				lClock = new GlobalClock(pKey);
				_clocks.Add(pKey, lClock);
			}
			return lClock;
		}
	}
}
