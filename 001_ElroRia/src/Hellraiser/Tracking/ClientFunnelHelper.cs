/*
 * Builds pipe-separated funnel tracking labels. Numbers use the invariant culture so digits look
 * the same on every locale, and the trigger appears as its enum ToString text. Example: speech 2
 * and text 5 give "Advisor|<trigger>|2|5".
 */
using System.Globalization;
using ElroRia.Hellraiser.Advisor.Enums;

namespace ElroRia.Hellraiser.Tracking
{
	public class ClientFunnelHelper
	{
		public static string GetAdvisorProgressText(EAdvisorTrigger trigger, int speech, int text)
		{
			return "Advisor|" + trigger + "|" + speech.ToString(CultureInfo.InvariantCulture) + "|" + text.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetAdvisorCloseText(EAdvisorTrigger trigger)
		{
			return "Advisor|" + trigger + "|CLOSED";
		}

		public static string GetClickToOpenStep(string pUiElementName)
		{
			return pUiElementName + "|ClickedToOpen";
		}

		public static string GetReadyStep(string pGameObjectName)
		{
			return pGameObjectName + "|Ready";
		}
	}
}
