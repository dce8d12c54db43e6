// Stand-in for the game engine's PlayerPrefs: the player's settings, kept as one line per key in
// playerprefs.txt in Application's persistent folder (ELRORIA_DATA), written on Save and on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> s_values;

		private static string FilePath { get { return Path.Combine(Application.PersistentFolder, "playerprefs.txt"); } }

		/// <summary>Each line is "kind key value", key and value base64 so that any text fits on one line.</summary>
		private static Dictionary<string, string> Values
		{
			get
			{
				if (s_values != null) return s_values;
				s_values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
				{
					foreach (string lLine in File.ReadAllLines(FilePath))
					{
						string[] lParts = lLine.Split(' ');
						if (lParts.Length != 2) continue;
						s_values[Decode(lParts[0])] = Decode(lParts[1]);
					}
				}
				return s_values;
			}
		}

		private static string Encode(string pText) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(pText)); }
		private static string Decode(string pText) { return Encoding.UTF8.GetString(Convert.FromBase64String(pText)); }

		public static bool HasKey(string pKey) { return Values.ContainsKey(pKey); }
		public static void DeleteKey(string pKey) { Values.Remove(pKey); }
		public static void DeleteAll() { Values.Clear(); }

		public static void SetString(string pKey, string pValue) { Values[pKey] = pValue ?? ""; }
		public static void SetInt(string pKey, int pValue) { Values[pKey] = pValue.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string pKey, float pValue) { Values[pKey] = pValue.ToString("R", CultureInfo.InvariantCulture); }

		public static string GetString(string pKey) { return GetString(pKey, ""); }
		public static string GetString(string pKey, string pDefault) { return Values.TryGetValue(pKey, out string lValue) ? lValue : pDefault; }
		public static int GetInt(string pKey) { return GetInt(pKey, 0); }
		public static int GetInt(string pKey, int pDefault) { return Values.TryGetValue(pKey, out string lValue) && int.TryParse(lValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out int lInt) ? lInt : pDefault; }
		public static float GetFloat(string pKey) { return GetFloat(pKey, 0f); }
		public static float GetFloat(string pKey, float pDefault) { return Values.TryGetValue(pKey, out string lValue) && float.TryParse(lValue, NumberStyles.Float, CultureInfo.InvariantCulture, out float lFloat) ? lFloat : pDefault; }

		public static void Save()
		{
			List<string> lLines = new List<string>();
			foreach (KeyValuePair<string, string> lPair in Values) lLines.Add(Encode(lPair.Key) + " " + Encode(lPair.Value));
			File.WriteAllLines(FilePath, lLines);
		}

		/// <summary>Forgets what was read, so that the next call reads the file again (a new start of the program).</summary>
		internal static void Forget() { s_values = null; }
	}
}
