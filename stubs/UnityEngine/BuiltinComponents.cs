// Stand-in for the game engine's other components: renderers, particles, cameras, canvas, colliders,
// sound and animation. They hold the values code sets; nothing is drawn, simulated or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material { get; set; }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return material == null ? new Material[0] : new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
		public float startDelay { get; set; }
		public bool loop { get; set; } = true;
		public float time { get; set; }
		public void Play() { }
		public void Play(bool pWithChildren) { }
		public void Stop() { }
		public void Stop(bool pWithChildren) { }
		public void Simulate(float pTime, bool pWithChildren, bool pRestart) { time = pRestart ? pTime : time + pTime; }
	}

	public class ParticleSystemRenderer : Renderer { }

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); }
		}

		/// <summary>Every enabled camera of the scene.</summary>
		public static Camera[] allCameras
		{
			get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); }
		}

		/// <summary>The camera rendering at the moment; the stand-in renders nothing, so it stays null.</summary>
		public static Camera current { get; internal set; }

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public RenderTexture targetTexture { get; set; }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>A plain projection: the camera looks along +z from its position, the screen centred on it.</summary>
		public Vector3 WorldToScreenPoint(Vector3 pPosition)
		{
			Vector3 lLocal = transform.InverseTransformPoint(pPosition);
			float lHalfHeight = orthographic ? orthographicSize : Mathf.Max(lLocal.z, 1e-5f) * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float lScale = Screen.height / 2f / lHalfHeight;
			return new Vector3(Screen.width / 2f + lLocal.x * lScale, Screen.height / 2f + lLocal.y * lScale, lLocal.z);
		}
	}

	public class Canvas : Behaviour { }

	public class BoxCollider : Component
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public class BoxCollider2D : Behaviour { }

	public class TextMesh : Component
	{
		public string text { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}
}
