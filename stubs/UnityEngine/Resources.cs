// Stand-in for the game engine's Resources, asset bundles, downloads (WWW) and JsonUtility.
// Resources convention: a data file that ships with the client lies under
// <AppContext.BaseDirectory>/Resources/<path>.<ext> (ELRORIA_RESOURCES points elsewhere) and loads as a
// TextAsset, for the extensions .txt, .json, .xml, .bytes, .csv; a scriptable object (settings asset) is
// read from <path>.json, its public fields by name (an untyped load, as the class its "m_Script" names). Prefabs have no
// files here: code (the start example, a test) registers an object for a path with Resources.Register.
// A path with neither gives null, as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Resources
	{
		private static readonly string[] s_extensions = { ".txt", ".json", ".xml", ".bytes", ".csv" };
		private static readonly Dictionary<string, Object> s_registered = new Dictionary<string, Object>();
		/// <summary>Art that a bundle gives as a blank placeholder when no file or registration stands for it.</summary>
		private static readonly Type[] s_art = { typeof(AudioClip), typeof(AnimationClip), typeof(Material), typeof(Sprite) };

		internal static string Folder
		{
			get { return Environment.GetEnvironmentVariable("ELRORIA_RESOURCES") ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		/// <summary>Makes pAsset (a prefab GameObject kept out of the scene, or any other object) what Load gives for pPath.</summary>
		public static void Register(string pPath, Object pAsset)
		{
			if (pAsset is GameObject lGo) EngineLoop.RemoveRoot(lGo);
			s_registered[pPath] = pAsset;
		}

		/// <summary>Untyped, a settings asset loads as the class that its file names ("m_Script", as the engine's asset names its script).</summary>
		public static Object Load(string pPath) { return Load(pPath, ScriptOf(pPath) ?? typeof(Object)); }

		private static Type ScriptOf(string pPath)
		{
			string lFile = Path.Combine(Folder, pPath + ".json");
			if (!File.Exists(lFile)) return null;
			using (JsonDocument lAsset = JsonDocument.Parse(File.ReadAllText(lFile)))
			{
				JsonElement lScript;
				if (lAsset.RootElement.ValueKind != JsonValueKind.Object || !lAsset.RootElement.TryGetProperty("m_Script", out lScript)) return null;
				return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(lScript.GetString())).FirstOrDefault(t => t != null);
			}
		}

		public static T Load<T>(string pPath) where T : Object { return (T)Load(pPath, typeof(T)); }

		public static Object Load(string pPath, Type pType)
		{
			if (s_registered.TryGetValue(pPath, out Object lAsset)) return Fit(lAsset, pType);
			if (typeof(ScriptableObject).IsAssignableFrom(pType) && File.Exists(Path.Combine(Folder, pPath + ".json")))
			{
				Object lObject = (Object)JsonSerializer.Deserialize(File.ReadAllText(Path.Combine(Folder, pPath + ".json")), pType, JsonUtility.Options);
				lObject.name = Path.GetFileName(pPath);
				return lObject;
			}
			if (!pType.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (string lExtension in s_extensions)
			{
				string lFile = Path.Combine(Folder, pPath + lExtension);
				if (File.Exists(lFile)) return new TextAsset(File.ReadAllBytes(lFile)) { name = Path.GetFileName(pPath) };
			}
			return null;
		}

		/// <summary>A prefab answers a component type with its component of that type.</summary>
		private static Object Fit(Object pAsset, Type pType)
		{
			if (pType.IsInstanceOfType(pAsset)) return pAsset;
			if (pAsset is GameObject lGo && typeof(Component).IsAssignableFrom(pType)) return lGo.GetComponent(pType);
			return null;
		}

		/// <summary>
		/// An asset of a bundle: the file Resources/&lt;bundle&gt;/&lt;name&gt; (a name that carries its extension,
		/// e.g. "shared.xml") as a TextAsset, else what Load gives for "&lt;bundle&gt;/&lt;name&gt;".
		/// </summary>
		internal static Object LoadFromBundle(string pBundle, string pName, Type pType)
		{
			string lFile = Path.Combine(Folder, pBundle, pName);
			if (pType.IsAssignableFrom(typeof(TextAsset)) && File.Exists(lFile)) return new TextAsset(File.ReadAllBytes(lFile)) { name = Path.GetFileNameWithoutExtension(pName) };
			Object lAsset = Load(pBundle + "/" + pName, pType);
			if (lAsset == null && Array.IndexOf(s_art, pType) >= 0)
			{
				lAsset = (Object)Activator.CreateInstance(pType, true);
				lAsset.name = pName;
			}
			return lAsset;
		}

		public static T[] LoadAll<T>(string pPath) where T : Object
		{
			string lPrefix = pPath.TrimEnd('/') + "/";
			List<T> lFound = s_registered.Where(p => p.Key.StartsWith(lPrefix, StringComparison.Ordinal)).Select(p => Fit(p.Value, typeof(T))).OfType<T>().ToList();
			string lFolder = Path.Combine(Folder, pPath);
			if (typeof(T).IsAssignableFrom(typeof(TextAsset)) && Directory.Exists(lFolder))
			{
				foreach (string lFile in Directory.GetFiles(lFolder).Where(f => s_extensions.Contains(Path.GetExtension(f))).OrderBy(f => f, StringComparer.Ordinal))
				{
					lFound.Add((T)(Object)new TextAsset(File.ReadAllBytes(lFile)) { name = Path.GetFileNameWithoutExtension(lFile) });
				}
			}
			else if (typeof(ScriptableObject).IsAssignableFrom(typeof(T)) && Directory.Exists(lFolder))
			{
				foreach (string lFile in Directory.GetFiles(lFolder, "*.json").OrderBy(f => f, StringComparer.Ordinal))
				{
					lFound.Add(Load<T>(lPrefix + Path.GetFileNameWithoutExtension(lFile)));
				}
			}
			return lFound.ToArray();
		}

		/// <summary>Nothing is held beyond what code keeps: the operation is done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets()
		{
			AsyncOperation lOperation = new AsyncOperation();
			lOperation.Complete();
			return lOperation;
		}

		/// <summary>The live scene objects and the registered assets of the type, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type pType)
		{
			List<Object> lFound = new List<Object>();
			foreach (GameObject lGo in EngineLoop.AllGameObjects())
			{
				if (pType.IsInstanceOfType(lGo)) lFound.Add(lGo);
				lFound.AddRange(lGo.Components.Where(pType.IsInstanceOfType));
			}
			lFound.AddRange(s_registered.Values.Where(a => a && pType.IsInstanceOfType(a)));
			return lFound.ToArray();
		}
	}

	/// <summary>
	/// Asset bundles are not built for this stand-in: a bundle holds its bytes, and its assets are the
	/// shipped files Resources/&lt;bundle name&gt;/&lt;asset name&gt; (see Resources.LoadFromBundle).
	/// </summary>
	public class AssetBundle : Object
	{
		internal byte[] Bytes;
		/// <summary>
		/// A platform's main bundle holds the manifest: its text starts with "AssetBundleManifest" and
		/// each further line names a bundle, "name: dependency, dependency".
		/// </summary>
		public T[] LoadAllAssets<T>() where T : Object
		{
			string lText = Bytes == null ? "" : System.Text.Encoding.UTF8.GetString(Bytes);
			if (typeof(T) != typeof(AssetBundleManifest) || !lText.StartsWith("AssetBundleManifest", StringComparison.Ordinal)) return new T[0];
			AssetBundleManifest lManifest = new AssetBundleManifest();
			foreach (string lLine in lText.Split('\n').Skip(1).Where(l => l.Trim().Length > 0))
			{
				string[] lParts = lLine.Split(':');
				lManifest.Dependencies[lParts[0].Trim()] = lParts.Length > 1 ? lParts[1].Split(',').Select(d => d.Trim()).Where(d => d.Length > 0).ToArray() : new string[0];
			}
			return new T[] { (T)(Object)lManifest };
		}
		public T LoadAsset<T>(string pName) where T : Object { return (T)Resources.LoadFromBundle(name ?? "", pName, typeof(T)); }
		public void Unload(bool pUnloadAllLoadedObjects) { Bytes = null; }
		/// <summary>The shipped files of the bundle's folder, by file name.</summary>
		public string[] GetAllAssetNames()
		{
			string lFolder = Path.Combine(Resources.Folder, name ?? "");
			return Directory.Exists(lFolder) ? Directory.GetFiles(lFolder).Select(Path.GetFileName).ToArray() : new string[0];
		}
		public bool Contains(string pName) { return Resources.LoadFromBundle(name ?? "", pName, typeof(Object)) != null; }
	}

	/// <summary>The bundles of a main bundle's manifest text (see AssetBundle.LoadAllAssets) and their dependencies.</summary>
	public class AssetBundleManifest : Object
	{
		internal readonly Dictionary<string, string[]> Dependencies = new Dictionary<string, string[]>();
		public string[] GetAllAssetBundles() { return Dependencies.Keys.ToArray(); }
		/// <summary>A new array on each call, as the engine's: callers may overwrite it.</summary>
		public string[] GetAllDependencies(string pAssetBundleName) { string[] lDependencies; return Dependencies.TryGetValue(pAssetBundleName, out lDependencies) ? (string[])lDependencies.Clone() : new string[0]; }
	}

	/// <summary>A download: a local path (or file:// url) is read at once, an http(s) url in the background.</summary>
	public class WWW : CustomYieldInstruction, IDisposable
	{
		private static readonly HttpClient s_http = new HttpClient();
		private byte[] _bytes;
		private volatile bool _done;

		public WWW(string pUrl)
		{
			if (pUrl.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || pUrl.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
			{
				Task.Run(async () =>
				{
					try { _bytes = await s_http.GetByteArrayAsync(pUrl); }
					catch (Exception lEx) { error = lEx.Message; }
					_done = true;
				});
				return;
			}
			string lPath = pUrl.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? pUrl.Substring(7) : pUrl;
			if (File.Exists(lPath)) _bytes = File.ReadAllBytes(lPath); else error = "File not found: " + lPath;
			_done = true;
		}

		public static WWW LoadFromCacheOrDownload(string pUrl, int pVersion) { return new WWW(pUrl); }

		public string error { get; private set; }
		public bool isDone { get { return _done; } }
		public float progress { get { return _done ? 1f : 0f; } }
		public string text { get { return _bytes == null ? "" : System.Text.Encoding.UTF8.GetString(_bytes); } }
		public AssetBundle assetBundle { get { return _bytes == null ? null : new AssetBundle { Bytes = _bytes }; } }
		public override bool keepWaiting { get { return !_done; } }
		public void Dispose() { }
	}

	/// <summary>Reads the public fields of an object, and the private ones marked [SerializeField], from JSON.</summary>
	public static class JsonUtility
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true, TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { AddSerializedFields } } };

		private static void AddSerializedFields(JsonTypeInfo pInfo)
		{
			if (pInfo.Kind != JsonTypeInfoKind.Object) return;
			for (Type lType = pInfo.Type; lType != null; lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.GetCustomAttribute<SerializeField>() != null))
				{
					JsonPropertyInfo lProperty = pInfo.CreateJsonPropertyInfo(lField.FieldType, lField.Name);
					lProperty.Get = lField.GetValue;
					lProperty.Set = lField.SetValue;
					pInfo.Properties.Add(lProperty);
				}
			}
		}

		public static T FromJson<T>(string pJson) { return JsonSerializer.Deserialize<T>(pJson, Options); }
	}
}
