/*
 * Debug tools around one static, managed copy of the translations. BinToDict parses a
 * length-prefixed binary blob into that copy. PrintKnownTexts formats the copy as text.
 * DoExtensiveCheck compares each entry with what Localize returns and logs one report.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Core.Localization;
using UnityEngine;

namespace ElroRia.Hellraiser.Localization.Helpers
{
	public static class DebugLocaHelper
	{
		/// <summary>
		/// A single shared instance. BinToDict clears and refills it, and Translation returns this
		/// same object, so callers see later reloads.
		/// </summary>
		private static readonly Dictionary<string, string> translation = new Dictionary<string, string>();

		public static Dictionary<string, string> Translation
		{
			get
			{
				return translation;
			}
		}

		public static void DoExtensiveCheck(bool enableValidTextLogging = false)
		{
			StringBuilder log = new StringBuilder("Done an extensive check managed vs. native loca. The results are as following:\n");

			int matches = 0;

			foreach (KeyValuePair<string, string> pair in translation)
			{
				string textID = pair.Key;
				string managedTranslation = pair.Value;

				string nativeTranslation = Localize.Text(textID);

				// Localize returning the ID unchanged counts as unknown. The lower-case ID is then
				// tried only to add a hint to the report.
				if (nativeTranslation == textID)
				{
					log.Append(" - UNKNOWN textID '").Append(textID).Append("', translation should be '").Append(managedTranslation).Append("'\n");
					string lowerCaseTranslationOnly = Localize.Text(textID.ToLowerInvariant());

					if (lowerCaseTranslationOnly != textID)
					{
						log.Append("\t * but the lower case variant is found...\n");
					}
				}
				else if (managedTranslation != nativeTranslation)
				{
					log.Append(" - INCORRECT translation for textID '").Append(textID).Append("',")
						.Append("native has '").Append(nativeTranslation).Append("', managed has '").Append(managedTranslation).Append("'\n");
				}
				else
				{
					if (enableValidTextLogging)
					{
						log.Append(" - VALID textID '").Append(textID).Append("', translation '").Append(managedTranslation).Append("'\n");
					}
					matches++;
				}
			}

			// Example: 3 of 5 entries agreeing gives "In total 3 of 5 match".
			log.Append("In total ").Append(matches).Append(" of ").Append(translation.Count).Append(" match between managed and native side.\n");
			UnityEngine.Debug.Log(log.ToString());
		}

		public static string PrintKnownTexts()
		{
			StringBuilder sb = new StringBuilder("Translated texts (" + translation.Count + "):\n");
			foreach (KeyValuePair<string, string> pair in translation)
			{
				sb.Append("\t\"").Append(pair.Key).Append("\" -> \"").Append(pair.Value).Append("\"\n");
			}
			return sb.ToString();
		}

		/// <summary>
		/// Layout: a 2-byte pair count, then for each pair a 2-byte key length, the key's UTF-8
		/// bytes, a 2-byte value length and the value's bytes. On a duplicate key the first value
		/// stays and later ones are ignored.
		/// </summary>
		public static Dictionary<string, string> BinToDict(byte[] binaryTranslate)
		{
			Encoding encoder = new UTF8Encoding(false);

			translation.Clear();

			using (MemoryStream memoryStream = new MemoryStream(binaryTranslate))
			{
				byte[] lengthBuffer = new byte[2];
				// Read as a 16-bit signed value, so at most 32767 pairs; a negative count runs no
				// iterations.
				short numberOfPairs = GetLength(memoryStream, lengthBuffer);
				for (int i = 0; i < numberOfPairs; i++)
				{
					short textIDLength = GetLength(memoryStream, lengthBuffer);
					string textID = GetText(memoryStream, encoder, textIDLength);
					short textLength = GetLength(memoryStream, lengthBuffer);
					string text = GetText(memoryStream, encoder, textLength);
					try
					{
						translation.Add(textID, text);
					}
					catch (System.ArgumentException)
					{
					}
				}
			}
			return translation;
		}

		private static string GetText(MemoryStream stream, Encoding encoder, short textLength)
		{
			byte[] buffer = new byte[textLength];
			stream.Read(buffer, 0, textLength);
			return encoder.GetString(buffer);
		}

		private static short GetLength(MemoryStream stream, byte[] lengthBuffer)
		{
			stream.Read(lengthBuffer, 0, 2);
			// BitConverter uses the machine's byte order; on a little-endian machine the bytes
			// 0x05 0x00 give 5.
			short length = System.BitConverter.ToInt16(lengthBuffer, 0);
			return length;
		}
	}
}
