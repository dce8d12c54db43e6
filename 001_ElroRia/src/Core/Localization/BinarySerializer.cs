using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Core.Localization
{
	/// <summary>
	/// Reads a translation file: the pair table in the format DebugLocaHelper.BinToDict reads (a
	/// 2-byte pair count, then per pair a 2-byte length plus that many UTF-8 bytes for the ID, then
	/// the same for the text), followed by the culture, the version and the deploy time, each as a
	/// 2-byte length plus UTF-8 bytes. Lengths are in the platform's byte order.
	/// </summary>
	public static class BinarySerializer
	{
		public static void Deserialize(byte[] pBytes, out string pCulture, out LanguageVersion pVersion, out IDictionary<string, string> pTranslations)
		{
			Dictionary<string, string> lTranslations = new Dictionary<string, string>();
			using (MemoryStream lStream = new MemoryStream(pBytes))
			{
				short lNumberOfPairs = ReadLength(lStream);
				for (int i = 0; i < lNumberOfPairs; i++)
				{
					string lTextID = ReadText(lStream);
					string lText = ReadText(lStream);
					// The first text of a duplicated ID wins, as in DebugLocaHelper.
					if (!lTranslations.ContainsKey(lTextID))
					{
						lTranslations.Add(lTextID, lText);
					}
				}
				pCulture = ReadText(lStream);
				pVersion = new LanguageVersion(ReadText(lStream), ReadText(lStream));
			}
			pTranslations = lTranslations;
		}

		private static short ReadLength(MemoryStream pStream)
		{
			byte[] lBuffer = new byte[2];
			if (pStream.Read(lBuffer, 0, 2) < 2)
			{
				return 0;
			}
			return BitConverter.ToInt16(lBuffer, 0);
		}

		private static string ReadText(MemoryStream pStream)
		{
			short lLength = ReadLength(pStream);
			byte[] lBuffer = new byte[lLength];
			pStream.Read(lBuffer, 0, lLength);
			return Encoding.UTF8.GetString(lBuffer);
		}
	}
}
