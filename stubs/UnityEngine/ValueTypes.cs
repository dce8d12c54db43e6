// Stand-in for the rest of the game engine's value types: Vector4, Rect, Bounds, LayerMask,
// AnimationCurve, and Random.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Vector4 equality here compares all four parts exactly, unlike Unity, whose == is approximate
	/// and treats vectors closer than a tiny distance as equal.
	/// </summary>
	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float pX, float pY, float pZ, float pW) { x = pX; y = pY; z = pZ; w = pW; }
		public static bool operator ==(Vector4 a, Vector4 b) { return a.x == b.x && a.y == b.y && a.z == b.z && a.w == b.w; }
		public static bool operator !=(Vector4 a, Vector4 b) { return !(a == b); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float pX, float pY, float pWidth, float pHeight) { x = pX; y = pY; width = pWidth; height = pHeight; }
		public Vector2 size { get { return new Vector2(width, height); } }
		public float xMin { get { return x; } }
		public float yMin { get { return y; } }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public bool Contains(Vector2 pPoint) { return pPoint.x >= xMin && pPoint.x < xMax && pPoint.y >= yMin && pPoint.y < yMax; }
		public bool Contains(Vector3 pPoint) { return Contains((Vector2)pPoint); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 pCenter, Vector3 pSize) { center = pCenter; size = pSize; }
	}

	public struct LayerMask
	{
		private static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>The engine's built-in layers; any other name is unknown (-1).</summary>
		public static int NameToLayer(string pName) { return Array.IndexOf(s_names, pName); }
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float pTime, float pValue) { time = pTime; value = pValue; }
		/// <summary>The tangents are not used: the curve is linear between keys.</summary>
		public Keyframe(float pTime, float pValue, float pInTangent, float pOutTangent) : this(pTime, pValue) { }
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

		public float Evaluate(float pTime)
		{
			if (_keys.Count == 0) return 0f;
			if (pTime <= _keys[0].time) return _keys[0].value;
			for (int i = 1; i < _keys.Count; i++)
			{
				if (pTime <= _keys[i].time)
				{
					Keyframe lA = _keys[i - 1], lB = _keys[i];
					// Between keys made with Keyframe(time, value), this gives a straight line,
					// unlike Unity, whose zero tangents give an eased curve; curves from Linear
					// are straight in both.
					return Mathf.Lerp(lA.value, lB.value, lB.time == lA.time ? 1f : (pTime - lA.time) / (lB.time - lA.time));
				}
			}
			return _keys[_keys.Count - 1].value;
		}
	}

	/// <summary>The engine's random numbers: Range(int) excludes its maximum, Range(float) includes it.</summary>
	public static class Random
	{
		private static readonly System.Random s_random = new System.Random();

		public static float value { get { return (float)s_random.NextDouble(); } }
		public static int Range(int pMin, int pMax) { return pMax <= pMin ? pMin : s_random.Next(pMin, pMax); }
		public static float Range(float pMin, float pMax) { return pMin + (float)(s_random.NextDouble() * (pMax - pMin)); }
	}
}
