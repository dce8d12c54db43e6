// Stand-in for the tween library's settings and control calls on a tween (chained after creation).
namespace DG.Tweening
{
	public static class TweenExtensions
	{
		public static T SetEase<T>(this T pTween, Ease pEase) where T : Tween { pTween.EaseType = pEase; return pTween; }
		public static T SetEase<T>(this T pTween, UnityEngine.AnimationCurve pCurve) where T : Tween { pTween.EaseCurve = pCurve; return pTween; }
		public static T SetDelay<T>(this T pTween, float pDelay) where T : Tween { pTween.DelayTime = pDelay; return pTween; }
		public static T SetId<T>(this T pTween, object pId) where T : Tween { pTween.Id = pId; return pTween; }

		/// <summary>With pIndependentUpdate the tween runs on unscaled time, so it plays while the game's time is paused.</summary>
		public static T SetUpdate<T>(this T pTween, bool pIndependentUpdate) where T : Tween { pTween.Unscaled = pIndependentUpdate; return pTween; }

		public static T OnComplete<T>(this T pTween, TweenCallback pAction) where T : Tween { pTween.OnCompleteCallback = pAction; return pTween; }
		public static T OnUpdate<T>(this T pTween, TweenCallback pAction) where T : Tween { pTween.OnUpdateCallback = pAction; return pTween; }
		public static T OnKill<T>(this T pTween, TweenCallback pAction) where T : Tween { pTween.OnKillCallback = pAction; return pTween; }

		public static bool IsPlaying(this Tween pTween) { return pTween.Active; }

		/// <summary>Stops the tween for good (OnKill runs); with pComplete it first jumps to its end, callbacks included.</summary>
		public static void Kill(this Tween pTween, bool pComplete = false)
		{
			if (!pTween.Active) return;
			if (pComplete) DOTween.Finish(pTween, true);
			pTween.Active = false;
			DOTween.Remove(pTween);
		}

		/// <summary>Jumps to the end and ends the tween; OnComplete runs only with pWithCallbacks.</summary>
		public static void Complete(this Tween pTween, bool pWithCallbacks = false)
		{
			if (!pTween.Active) return;
			DOTween.Finish(pTween, pWithCallbacks);
			pTween.Active = false;
			DOTween.Remove(pTween);
		}
	}
}
