/*
 * Builds localization keys for error texts from a code. For example, code -2 gives
 * "error_-2_title" and "error_-2_description".
 */
namespace ElroRia.Hellraiser.Localization.Constants
{
	public static class TextIDComposer
	{
		#region ---------------------------------------------- Relevant values
		public static string GetGenericErrorTitleID()
		{
			return "error_title";
		}
		public static string GetErrorTitleID(int errorCode)
		{
			return "error_" + errorCode + "_title";
		}

		public static string GetErrorDescriptionID(int errorCode)
		{
			return "error_" + errorCode + "_description";
		}
		#endregion
	}
}
