/*
 * Turns an alliance access type into its localized display text by choosing a localization key and
 * looking it up.
 */
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.AllianceCommon;

namespace ElroRia.Hellraiser.Alliance
{
	public static class AllianceAccessTypeExtension
	{
		public static string ToLocalizedString ( this AllianceAccessType type )
		{
			string allianceTypeString = string.Empty;

			// Only closed selects the closed key, and any other value of the enum is shown as
			// open.
			if ( type == AllianceAccessType.closed )
				allianceTypeString = "alliance_type_closed";

			else
				allianceTypeString = "alliance_type_open";

			return global::Core.Localization.Localize.Text ( allianceTypeString );
		}
	}
}
