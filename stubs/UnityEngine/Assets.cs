// Stand-in for the game engine's assets (sprites, textures, materials, sounds, clips, text files,
// scriptable objects, asset bundles): plain holders of their names and values. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int pWidth, int pHeight) { width = pWidth; height = pHeight; }
	}

	/// <summary>A camera's render target; nothing is drawn, so there are no contents to discard.</summary>
	public class RenderTexture : Texture
	{
		public void DiscardContents() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot)
		{
			return new Sprite { texture = pTexture, rect = pRect, name = pTexture == null ? "" : pTexture.name };
		}
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();

		/// <summary>One number per property name, the same for the whole run.</summary>
		public static int PropertyToID(string pName)
		{
			lock (s_ids)
			{
				if (!s_ids.TryGetValue(pName, out int lId)) s_ids[pName] = lId = s_ids.Count + 1;
				return lId;
			}
		}
	}

	/// <summary>Holds the properties and keywords set on it; a property exists once it was set.</summary>
	public class Material : Object
	{
		private readonly Dictionary<int, object> _properties = new Dictionary<int, object>();
		private readonly HashSet<string> _keywords = new HashSet<string>();

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public Texture mainTexture { get { return GetProperty<Texture>(Shader.PropertyToID("_MainTex")); } set { _properties[Shader.PropertyToID("_MainTex")] = value; } }

		private T GetProperty<T>(int pId) { return _properties.TryGetValue(pId, out object lValue) && lValue is T lT ? lT : default(T); }

		public bool HasProperty(int pId) { return _properties.ContainsKey(pId); }
		public bool HasProperty(string pName) { return HasProperty(Shader.PropertyToID(pName)); }
		public void SetFloat(int pId, float pValue) { _properties[pId] = pValue; }
		public void SetFloat(string pName, float pValue) { SetFloat(Shader.PropertyToID(pName), pValue); }
		public void SetColor(int pId, Color pValue) { _properties[pId] = pValue; }
		public void SetColor(string pName, Color pValue) { SetColor(Shader.PropertyToID(pName), pValue); }
		public Color GetColor(int pId) { return GetProperty<Color>(pId); }
		public Color GetColor(string pName) { return GetColor(Shader.PropertyToID(pName)); }
		public void SetVector(int pId, Vector4 pValue) { _properties[pId] = pValue; }
		public void SetVector(string pName, Vector4 pValue) { SetVector(Shader.PropertyToID(pName), pValue); }
		public void SetTexture(int pId, Texture pValue) { _properties[pId] = pValue; }
		public void EnableKeyword(string pKeyword) { _keywords.Add(pKeyword); }
		public void DisableKeyword(string pKeyword) { _keywords.Remove(pKeyword); }
		public bool IsKeywordEnabled(string pKeyword) { return _keywords.Contains(pKeyword); }
	}

	public class Mesh : Object { }

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		/// <summary>Nothing is animated here.</summary>
		public void SampleAnimation(GameObject pGameObject, float pTime) { }
	}

	/// <summary>A text or binary file that ships with the client (see Resources).</summary>
	public class TextAsset : Object
	{
		private readonly byte[] _bytes;
		internal TextAsset(byte[] pBytes) { _bytes = pBytes; }
		public string text { get { return Encoding.UTF8.GetString(_bytes); } }
		public byte[] bytes { get { return _bytes; } }
		public override string ToString() { return text; }
	}

	/// <summary>A data object that lives outside the scene; CreateInstance calls Awake and OnEnable as the engine does.</summary>
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			T lInstance = (T)Activator.CreateInstance(typeof(T), true);
			lInstance.name = "";
			Messages.Call(lInstance, "Awake");
			Messages.Call(lInstance, "OnEnable");
			return lInstance;
		}
	}
}
