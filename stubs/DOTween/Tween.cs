// Stand-in for the tween library's tweens: a Tweener moves one value from its start (read when it
// starts, after its delay) to its end over its duration; a Sequence plays tweens one after another.
// DOTween's hidden driver advances them on the engine stand-in's frames and runs their callbacks.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease
	{
		Linear,
		InQuad,
		OutQuad,
		OutCubic,
		InExpo,
		OutExpo,
		InElastic,
		OutElastic,
		InBounce,
		InOutBounce
	}

	public abstract class Tween
	{
		internal object Id;
		internal object Target;
		internal float DelayTime;
		internal float DurationTime;
		internal Ease EaseType = Ease.OutQuad;
		/// <summary>When set, it replaces EaseType: the progress (0 to 1) is read off this curve.</summary>
		internal AnimationCurve EaseCurve;
		internal bool Unscaled;
		internal TweenCallback OnCompleteCallback;
		internal TweenCallback OnUpdateCallback;
		internal TweenCallback OnKillCallback;
		internal bool Active = true;

		private float _delayElapsed;
		private bool _started;
		protected float Elapsed;

		/// <summary>Moves the tween on by pDelta seconds; true once it has reached its end.</summary>
		internal bool Advance(float pDelta)
		{
			if (!_started)
			{
				_delayElapsed += pDelta;
				if (_delayElapsed < DelayTime) return false;
				pDelta = _delayElapsed - DelayTime;
				_started = true;
				Begin();
			}
			Elapsed = Math.Min(Elapsed + pDelta, DurationTime);
			Apply(Elapsed);
			DOTween.Fire(OnUpdateCallback);
			if (Elapsed < DurationTime) return false;
			DOTween.Fire(OnCompleteCallback);
			return true;
		}

		internal float FullDuration { get { return DelayTime + DurationTime; } }

		protected abstract void Begin();
		protected abstract void Apply(float pTime);
	}

	public class Tweener : Tween
	{
		private readonly System.Action _capture;
		private readonly Action<float> _set;

		/// <summary>pCapture reads the start value; pSet writes the value at an eased progress between 0 and 1.</summary>
		internal Tweener(System.Action pCapture, Action<float> pSet, float pDuration)
		{
			_capture = pCapture;
			_set = pSet;
			DurationTime = pDuration;
		}

		protected override void Begin() { _capture(); }

		protected override void Apply(float pTime)
		{
			float lProgress = DurationTime <= 0f ? 1f : pTime / DurationTime;
			_set(EaseCurve != null ? EaseCurve.Evaluate(lProgress) : Easing.Evaluate(EaseType, lProgress));
		}
	}

	public sealed class Sequence : Tween
	{
		private readonly List<KeyValuePair<float, Tween>> _items = new List<KeyValuePair<float, Tween>>();
		private readonly List<Tween> _done = new List<Tween>();

		internal Sequence() { EaseType = Ease.Linear; }

		/// <summary>Adds the tween after everything already in the sequence; the sequence plays it from then on.</summary>
		public Sequence Append(Tween pTween)
		{
			if (pTween == null) return this;
			DOTween.Forget(pTween);
			_items.Add(new KeyValuePair<float, Tween>(DurationTime, pTween));
			DurationTime += pTween.FullDuration;
			return this;
		}

		public Sequence AppendInterval(float pInterval)
		{
			DurationTime += pInterval;
			return this;
		}

		protected override void Begin() { }

		protected override void Apply(float pTime)
		{
			float lPrevious = _previous;
			_previous = pTime;
			foreach (KeyValuePair<float, Tween> lItem in _items)
			{
				if (pTime < lItem.Key || _done.Contains(lItem.Value) || !lItem.Value.Active) continue;
				// At the sequence's end every item is brought to its own end.
				float lDelta = pTime >= DurationTime ? DOTween.TO_END : pTime - Math.Max(lPrevious, lItem.Key);
				if (lItem.Value.Advance(lDelta)) _done.Add(lItem.Value);
			}
		}

		private float _previous = -1f;

		internal void KillChildren()
		{
			foreach (KeyValuePair<float, Tween> lItem in _items) lItem.Value.Active = false;
		}
	}

	internal static class Easing
	{
		internal static float Evaluate(Ease pEase, float p)
		{
			switch (pEase)
			{
				case Ease.InQuad: return p * p;
				case Ease.OutQuad: return p * (2f - p);
				case Ease.OutCubic: { float f = p - 1f; return f * f * f + 1f; }
				case Ease.InExpo: return p <= 0f ? 0f : (float)Math.Pow(2, 10 * (p - 1));
				case Ease.OutExpo: return p >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * p);
				case Ease.InElastic: return p <= 0f || p >= 1f ? p : -(float)(Math.Pow(2, 10 * (p - 1)) * Math.Sin((p - 1.075) * (2 * Math.PI) / 0.3));
				case Ease.OutElastic: return p <= 0f || p >= 1f ? p : (float)(Math.Pow(2, -10 * p) * Math.Sin((p - 0.075) * (2 * Math.PI) / 0.3) + 1);
				case Ease.InBounce: return 1f - OutBounce(1f - p);
				case Ease.InOutBounce: return p < 0.5f ? (1f - OutBounce(1f - 2f * p)) * 0.5f : OutBounce(2f * p - 1f) * 0.5f + 0.5f;
				default: return p;
			}
		}

		private static float OutBounce(float p)
		{
			if (p < 1f / 2.75f) return 7.5625f * p * p;
			if (p < 2f / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
			if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
			p -= 2.625f / 2.75f;
			return 7.5625f * p * p + 0.984375f;
		}
	}
}
