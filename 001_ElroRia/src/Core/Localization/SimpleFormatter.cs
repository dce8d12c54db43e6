using System;
using System.Collections;
using System.Globalization;

namespace Core.Localization
{
	/// <summary>
	/// Formats numbers, percentages and durations in the loaded language's culture and fills a
	/// text's placeholders.
	/// </summary>
	public class SimpleFormatter
	{
		private CultureInfo _culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// An unknown culture code keeps the invariant culture.
		/// </summary>
		public void SetCulture(string pCulture)
		{
			try
			{
				_culture = string.IsNullOrEmpty(pCulture) ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(pCulture);
			}
			catch (CultureNotFoundException)
			{
				_culture = CultureInfo.InvariantCulture;
			}
		}

		public string Replace(string pText, Hashtable pReplacements)
		{
			if (pReplacements == null)
			{
				return pText;
			}
			foreach (DictionaryEntry lEntry in pReplacements)
			{
				string lValue = lEntry.Value is IFormattable ? ((IFormattable)lEntry.Value).ToString(null, _culture) : Convert.ToString(lEntry.Value);
				pText = pText.Replace(Convert.ToString(lEntry.Key), lValue);
			}
			return pText;
		}

		public string Number(double pValue, int pDecimals)
		{
			return pValue.ToString("N" + pDecimals, _culture);
		}

		public string Percentage(double pValue, int pDecimals)
		{
			return pValue.ToString("P" + pDecimals, _culture);
		}

		/// <summary>
		/// Minutes and seconds, with hours in front once there is at least one: 75 shows "01:15",
		/// 3675 shows "01:01:15".
		/// </summary>
		public string Duration(double pSeconds)
		{
			TimeSpan lTime = TimeSpan.FromSeconds(pSeconds);
			int lHours = (int)lTime.TotalHours;
			if (lHours > 0)
			{
				return string.Format(_culture, "{0:00}:{1:00}:{2:00}", lHours, lTime.Minutes, lTime.Seconds);
			}
			return string.Format(_culture, "{0:00}:{1:00}", lTime.Minutes, lTime.Seconds);
		}
	}
}
