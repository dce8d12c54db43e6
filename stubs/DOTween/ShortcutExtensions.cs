// Stand-in for the tween library's shortcuts on the engine's components: tweens of a transform's
// position, rotation and scale, of a RectTransform's anchored position and size, of an Image's
// fill, a slider's value, and a graphic's, sprite's or material's colour. Each tween has its component as
// target, so DOKill and DOTween.Kill(target) reach it.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static readonly System.Random s_random = new System.Random();

		public static Tweener DOMove(this Transform pTarget, Vector3 pEndValue, float pDuration, bool pSnapping = false)
		{
			return Vector(pTarget, () => pTarget.position, v => pTarget.position = v, pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOMoveX(this Transform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.position.x, f => pTarget.position = new Vector3(f, pTarget.position.y, pTarget.position.z), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOMoveY(this Transform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.position.y, f => pTarget.position = new Vector3(pTarget.position.x, f, pTarget.position.z), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOMoveZ(this Transform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.position.z, f => pTarget.position = new Vector3(pTarget.position.x, pTarget.position.y, f), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOLocalMove(this Transform pTarget, Vector3 pEndValue, float pDuration, bool pSnapping = false)
		{
			return Vector(pTarget, () => pTarget.localPosition, v => pTarget.localPosition = v, pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOLocalMoveX(this Transform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.localPosition.x, f => pTarget.localPosition = new Vector3(f, pTarget.localPosition.y, pTarget.localPosition.z), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOLocalMoveY(this Transform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.localPosition.y, f => pTarget.localPosition = new Vector3(pTarget.localPosition.x, f, pTarget.localPosition.z), pEndValue, pDuration, pSnapping);
		}

		/// <summary>Turns each angle the short way round to the end angles.</summary>
		public static Tweener DOLocalRotate(this Transform pTarget, Vector3 pEndValue, float pDuration)
		{
			Vector3 lStart = Vector3.zero;
			Vector3 lChange = Vector3.zero;
			return Start(pTarget, new Tweener(() =>
			{
				lStart = pTarget.localEulerAngles;
				lChange = new Vector3(ShortAngle(pEndValue.x - lStart.x), ShortAngle(pEndValue.y - lStart.y), ShortAngle(pEndValue.z - lStart.z));
			}, p => pTarget.localEulerAngles = lStart + lChange * p, pDuration));
		}

		public static Tweener DOScale(this Transform pTarget, Vector3 pEndValue, float pDuration)
		{
			return Vector(pTarget, () => pTarget.localScale, v => pTarget.localScale = v, pEndValue, pDuration, false);
		}

		public static Tweener DOScaleX(this Transform pTarget, float pEndValue, float pDuration)
		{
			return Axis(pTarget, () => pTarget.localScale.x, f => pTarget.localScale = new Vector3(f, pTarget.localScale.y, pTarget.localScale.z), pEndValue, pDuration, false);
		}

		/// <summary>Swings the scale away from its start by pPunch, pVibrato times, dying out back to the start.</summary>
		public static Tweener DOPunchScale(this Transform pTarget, Vector3 pPunch, float pDuration, int pVibrato = 10, float pElasticity = 1f)
		{
			return Punch(pTarget, () => pTarget.localScale, v => pTarget.localScale = v, pPunch, pDuration, pVibrato, pElasticity);
		}

		public static Tweener DOPunchRotation(this Transform pTarget, Vector3 pPunch, float pDuration, int pVibrato = 10, float pElasticity = 1f)
		{
			return Punch(pTarget, () => pTarget.localEulerAngles, v => pTarget.localEulerAngles = v, pPunch, pDuration, pVibrato, pElasticity);
		}

		/// <summary>Moves the local position by random offsets within pStrength, back to the start at the end.</summary>
		public static Tweener DOShakePosition(this Transform pTarget, float pDuration, Vector3 pStrength, int pVibrato = 10, float pRandomness = 90f, bool pSnapping = false, bool pFadeOut = true)
		{
			return Shake(pTarget, () => pTarget.localPosition, v => pTarget.localPosition = v, pDuration, pStrength, pSnapping, pFadeOut);
		}

		public static Tweener DOShakeScale(this Transform pTarget, float pDuration, float pStrength = 1f, int pVibrato = 10, float pRandomness = 90f, bool pFadeOut = true)
		{
			return Shake(pTarget, () => pTarget.localScale, v => pTarget.localScale = v, pDuration, Vector3.one * pStrength, false, pFadeOut);
		}

		public static Tweener DOAnchorPos(this RectTransform pTarget, Vector2 pEndValue, float pDuration, bool pSnapping = false)
		{
			return Vector(pTarget, () => pTarget.anchoredPosition, v => pTarget.anchoredPosition = v, pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOAnchorPosX(this RectTransform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.anchoredPosition.x, f => pTarget.anchoredPosition = new Vector2(f, pTarget.anchoredPosition.y), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOAnchorPosY(this RectTransform pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.anchoredPosition.y, f => pTarget.anchoredPosition = new Vector2(pTarget.anchoredPosition.x, f), pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOSizeDelta(this RectTransform pTarget, Vector2 pEndValue, float pDuration, bool pSnapping = false)
		{
			return Vector(pTarget, () => pTarget.sizeDelta, v => pTarget.sizeDelta = v, pEndValue, pDuration, pSnapping);
		}

		public static Tweener DOFillAmount(this Image pTarget, float pEndValue, float pDuration)
		{
			return Axis(pTarget, () => pTarget.fillAmount, f => pTarget.fillAmount = f, pEndValue, pDuration, false);
		}

		public static Tweener DOColor(this Graphic pTarget, Color pEndValue, float pDuration)
		{
			return Tint(pTarget, () => pTarget.color, c => pTarget.color = c, pEndValue, pDuration);
		}

		public static Tweener DOColor(this SpriteRenderer pTarget, Color pEndValue, float pDuration)
		{
			return Tint(pTarget, () => pTarget.color, c => pTarget.color = c, pEndValue, pDuration);
		}

		/// <summary>Tweens the material's main colour, its "_Color" property.</summary>
		public static Tweener DOColor(this Material pTarget, Color pEndValue, float pDuration)
		{
			return Tint(pTarget, () => pTarget.GetColor("_Color"), c => pTarget.SetColor("_Color", c), pEndValue, pDuration);
		}

		/// <summary>Kills the tweens that have this component as target; with pComplete they jump to their end first.</summary>
		public static int DOKill(this Component pTarget, bool pComplete = false)
		{
			return DOTween.Kill(pTarget, pComplete);
		}

		private static Tweener Start(object pTarget, Tweener pTweener)
		{
			pTweener.Target = pTarget;
			return DOTween.Add(pTweener);
		}

		private static Tweener Vector(object pTarget, Func<Vector3> pGetter, Action<Vector3> pSetter, Vector3 pEndValue, float pDuration, bool pSnapping)
		{
			Vector3 lStart = Vector3.zero;
			return Start(pTarget, new Tweener(() => lStart = pGetter(), p => pSetter(Snap(lStart + (pEndValue - lStart) * p, pSnapping)), pDuration));
		}

		/// <summary>Tweens a slider's value.</summary>
		public static Tweener DOValue(this UnityEngine.UI.Slider pTarget, float pEndValue, float pDuration, bool pSnapping = false)
		{
			return Axis(pTarget, () => pTarget.value, f => pTarget.value = f, pEndValue, pDuration, pSnapping);
		}

		private static Tweener Tint(object pTarget, Func<Color> pGetter, Action<Color> pSetter, Color pEndValue, float pDuration)
		{
			Color lStart = Color.white;
			return Start(pTarget, new Tweener(() => lStart = pGetter(), p => pSetter(new Color(lStart.r + (pEndValue.r - lStart.r) * p, lStart.g + (pEndValue.g - lStart.g) * p, lStart.b + (pEndValue.b - lStart.b) * p, lStart.a + (pEndValue.a - lStart.a) * p)), pDuration));
		}

		private static Tweener Axis(object pTarget, Func<float> pGetter, Action<float> pSetter, float pEndValue, float pDuration, bool pSnapping)
		{
			float lStart = 0f;
			return Start(pTarget, new Tweener(() => lStart = pGetter(), p =>
			{
				float lValue = lStart + (pEndValue - lStart) * p;
				pSetter(pSnapping ? (float)Math.Round(lValue) : lValue);
			}, pDuration));
		}

		private static Tweener Punch(object pTarget, Func<Vector3> pGetter, Action<Vector3> pSetter, Vector3 pPunch, float pDuration, int pVibrato, float pElasticity)
		{
			Vector3 lStart = Vector3.zero;
			return Start(pTarget, new Tweener(() => lStart = pGetter(), p =>
			{
				// Past the first swing the overshoot to the other side is scaled by the elasticity.
				float lWave = (float)Math.Sin(p * Math.PI * Math.Max(1, pVibrato));
				if (lWave < 0f) lWave *= Mathf.Clamp01(pElasticity);
				pSetter(lStart + pPunch * (lWave * (1f - p)));
			}, pDuration).SetEase(Ease.Linear));
		}

		/// <summary>
		/// The shake shortcuts pass neither pVibrato nor pRandomness to this method, so both are
		/// ignored. DOTween uses vibrato to set how much the shake vibrates and randomness to vary
		/// its direction. This stub instead draws a fresh random offset within the strength on
		/// every frame the tween is applied.
		/// </summary>
		private static Tweener Shake(object pTarget, Func<Vector3> pGetter, Action<Vector3> pSetter, float pDuration, Vector3 pStrength, bool pSnapping, bool pFadeOut)
		{
			Vector3 lStart = Vector3.zero;
			return Start(pTarget, new Tweener(() => lStart = pGetter(), p =>
			{
				if (p >= 1f) { pSetter(lStart); return; }
				float lFade = pFadeOut ? 1f - p : 1f;
				Vector3 lOffset = new Vector3(Spread() * pStrength.x, Spread() * pStrength.y, Spread() * pStrength.z) * lFade;
				pSetter(Snap(lStart + lOffset, pSnapping));
			}, pDuration).SetEase(Ease.Linear));
		}

		private static float Spread() { return (float)(s_random.NextDouble() * 2.0 - 1.0); }

		private static float ShortAngle(float pDelta)
		{
			pDelta %= 360f;
			if (pDelta > 180f) pDelta -= 360f;
			if (pDelta < -180f) pDelta += 360f;
			return pDelta;
		}

		private static Vector3 Snap(Vector3 pValue, bool pSnapping)
		{
			return pSnapping ? new Vector3((float)Math.Round(pValue.x), (float)Math.Round(pValue.y), (float)Math.Round(pValue.z)) : pValue;
		}
	}
}
