/*
 * A ScriptableObject asset, created from the "Localize" menu, that holds a list of culture code
 * strings.
 */
using UnityEngine;
namespace ElroRia.Hellraiser.Localization.Config
{
	[CreateAssetMenu(fileName = "AvailableLanguages", menuName = "Localize/Available Languages")]
	public class AvailableLanguages : ScriptableObject
	{
		#region -------------------------------------------- Scriptable Fields
		public string[] cultureCodes;
		#endregion
	}
}
