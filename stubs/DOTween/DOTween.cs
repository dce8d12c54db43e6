// Stand-in for the tween library's entry class: creates tweens and sequences, kills them by target
// or id, and advances the playing ones each engine frame from a hidden driver component.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		/// <summary>A step long enough to bring any tween to its end.</summary>
		internal const float TO_END = 1e9f;

		private static readonly List<Tween> s_tweens = new List<Tween>();
		private static TweenDriver s_driver;
		private static bool s_muted;

		public static Tweener To(DOGetter<float> pGetter, DOSetter<float> pSetter, float pEndValue, float pDuration)
		{
			float lStart = 0f;
			return Add(new Tweener(() => lStart = pGetter(), p => pSetter(lStart + (pEndValue - lStart) * p), pDuration));
		}

		/// <summary>A tween of a value that lives only in the setter's calls, from pStartValue to pEndValue.</summary>
		public static Tweener To(DOSetter<float> pSetter, float pStartValue, float pEndValue, float pDuration)
		{
			return Add(new Tweener(() => { }, p => pSetter(pStartValue + (pEndValue - pStartValue) * p), pDuration));
		}

		public static Sequence Sequence()
		{
			return Add(new Sequence());
		}

		/// <summary>Kills the tweens whose target or id is pTargetOrId; with pComplete they jump to their end first.</summary>
		public static int Kill(object pTargetOrId, bool pComplete = false)
		{
			List<Tween> lMatches = s_tweens.Where(t => Equals(t.Target, pTargetOrId) || Equals(t.Id, pTargetOrId)).ToList();
			foreach (Tween lTween in lMatches) lTween.Kill(pComplete);
			return lMatches.Count;
		}

		public static int KillAll(bool pComplete = false)
		{
			List<Tween> lAll = s_tweens.ToList();
			foreach (Tween lTween in lAll) lTween.Kill(pComplete);
			return lAll.Count;
		}

		internal static T Add<T>(T pTween) where T : Tween
		{
			s_tweens.Add(pTween);
			if (s_driver == null)
			{
				GameObject lHost = new GameObject("[DOTween]");
				lHost.hideFlags = HideFlags.HideAndDontSave;
				UnityEngine.Object.DontDestroyOnLoad(lHost);
				s_driver = lHost.AddComponent<TweenDriver>();
			}
			return pTween;
		}

		internal static void Forget(Tween pTween) { s_tweens.Remove(pTween); }

		internal static void Fire(TweenCallback pCallback)
		{
			if (pCallback != null && !s_muted) pCallback();
		}

		/// <summary>Brings the tween to its end, with or without its callbacks.</summary>
		internal static void Finish(Tween pTween, bool pWithCallbacks)
		{
			bool lWasMuted = s_muted;
			s_muted = !pWithCallbacks;
			try { pTween.Advance(TO_END); }
			finally { s_muted = lWasMuted; }
		}

		internal static void Remove(Tween pTween)
		{
			s_tweens.Remove(pTween);
			if (pTween is Sequence lSequence) lSequence.KillChildren();
			Fire(pTween.OnKillCallback);
		}

		internal static void Update()
		{
			foreach (Tween lTween in s_tweens.ToList())
			{
				if (!lTween.Active) continue;
				if (lTween.Advance(lTween.Unscaled ? Time.unscaledDeltaTime : Time.deltaTime) && lTween.Active)
				{
					lTween.Active = false;
					Remove(lTween);
				}
			}
		}
	}

	/// <summary>The hidden component whose Update advances the tweens.</summary>
	internal class TweenDriver : MonoBehaviour
	{
		private void Update() { DOTween.Update(); }
	}
}
