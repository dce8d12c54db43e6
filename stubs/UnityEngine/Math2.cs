// Stand-in for the rest of the game engine's value types: Vector4, Rect, Bounds, Color32, LayerMask,
// AnimationCurve, Gradient, and Random (a seeded System.Random).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float pX, float pY, float pZ, float pW) { x = pX; y = pY; z = pZ; w = pW; }
		public static Vector4 zero { get { return new Vector4(0, 0, 0, 0); } }
		public static bool operator ==(Vector4 a, Vector4 b) { return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w; }
		public static bool operator !=(Vector4 a, Vector4 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector4 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode() ^ w.GetHashCode(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float pX, float pY, float pWidth, float pHeight) { x = pX; y = pY; width = pWidth; height = pHeight; }
		public Rect(Vector2 pPosition, Vector2 pSize) : this(pPosition.x, pPosition.y, pSize.x, pSize.y) { }
		public Vector2 position { get { return new Vector2(x, y); } set { x = value.x; y = value.y; } }
		public Vector2 size { get { return new Vector2(width, height); } set { width = value.x; height = value.y; } }
		public Vector2 center { get { return new Vector2(x + width / 2f, y + height / 2f); } }
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public bool Contains(Vector2 pPoint) { return pPoint.x >= xMin && pPoint.x < xMax && pPoint.y >= yMin && pPoint.y < yMax; }
		public bool Contains(Vector3 pPoint) { return Contains((Vector2)pPoint); }
		public bool Overlaps(Rect pOther) { return pOther.xMax > xMin && pOther.xMin < xMax && pOther.yMax > yMin && pOther.yMin < yMax; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 pCenter, Vector3 pSize) { center = pCenter; size = pSize; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte pR, byte pG, byte pB, byte pA) { r = pR; g = pG; b = pB; a = pA; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		public static implicit operator Color32(Color c)
		{
			return new Color32((byte)Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f), (byte)Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f), (byte)Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f), (byte)Mathf.RoundToInt(Mathf.Clamp01(c.a) * 255f));
		}
	}

	public struct LayerMask
	{
		private int _mask;
		public int value { get { return _mask; } set { _mask = value; } }
		public static implicit operator int(LayerMask pMask) { return pMask._mask; }
		public static implicit operator LayerMask(int pMask) { return new LayerMask { _mask = pMask }; }
		private static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string pName) { return Array.IndexOf(s_names, pName); }
		public static string LayerToName(int pLayer) { return pLayer >= 0 && pLayer < s_names.Length ? s_names[pLayer] : ""; }
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float pTime, float pValue) : this(pTime, pValue, 0f, 0f) { }
		public Keyframe(float pTime, float pValue, float pInTangent, float pOutTangent) { time = pTime; value = pValue; inTangent = pInTangent; outTangent = pOutTangent; }
	}

	/// <summary>A curve through its keys; values between keys are interpolated linearly.</summary>
	public class AnimationCurve
	{
		private readonly List<Keyframe> _keys = new List<Keyframe>();
		public AnimationCurve(params Keyframe[] pKeys) { _keys.AddRange(pKeys); _keys.Sort((a, b) => a.time.CompareTo(b.time)); }
		public static AnimationCurve Linear(float pTimeStart, float pValueStart, float pTimeEnd, float pValueEnd)
		{
			return new AnimationCurve(new Keyframe(pTimeStart, pValueStart), new Keyframe(pTimeEnd, pValueEnd));
		}

		public Keyframe[] keys { get { return _keys.ToArray(); } }
		public int length { get { return _keys.Count; } }

		public float Evaluate(float pTime)
		{
			if (_keys.Count == 0) return 0f;
			if (pTime <= _keys[0].time) return _keys[0].value;
			for (int i = 1; i < _keys.Count; i++)
			{
				if (pTime <= _keys[i].time)
				{
					Keyframe lA = _keys[i - 1], lB = _keys[i];
					return Mathf.Lerp(lA.value, lB.value, lB.time == lA.time ? 1f : (pTime - lA.time) / (lB.time - lA.time));
				}
			}
			return _keys[_keys.Count - 1].value;
		}
	}

	/// <summary>The engine's random numbers: Range(int) excludes its maximum, Range(float) includes it.</summary>
	public static class Random
	{
		private static System.Random s_random = new System.Random();

		public static void InitState(int pSeed) { s_random = new System.Random(pSeed); }
		public static float value { get { return (float)s_random.NextDouble(); } }
		public static int Range(int pMin, int pMax) { return pMax <= pMin ? pMin : s_random.Next(pMin, pMax); }
		public static float Range(float pMin, float pMax) { return pMin + (float)(s_random.NextDouble() * (pMax - pMin)); }
	}
}
