// Stand-in for the game engine's other components: renderers, particles, cameras, canvases, colliders,
// sound and animation. They hold the values code sets; nothing is drawn, simulated or played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; }
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public Material[] materials { get { return material == null ? new Material[0] : new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public int sortingOrder { get; set; }
		public string sortingLayerName { get; set; } = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public Color startColor { get; set; } = Color.white;
		public float startDelay { get; set; }
		public bool loop { get; set; } = true;
		public float time { get; set; }
		public void Play() { isPlaying = true; }
		public void Play(bool pWithChildren) { Play(); }
		public void Stop() { isPlaying = false; }
		public void Stop(bool pWithChildren) { Stop(); }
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

		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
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

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public float scaleFactor { get; set; } = 1f;
	}

	public class CanvasGroup : Component
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = Vector2.one;
		public Vector2 offset { get; set; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip pClip) { }
	}
}
