using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Tracking.SOs
{
	/// <summary>
	/// The UI elements whose loading times are tracked, by name.
	/// </summary>
	public class UiElementsToTrackConfig : ScriptableObject
	{
		public List<string> ElementsToTrack = new List<string>();

		public bool ShouldTrack(string pName)
		{
			return ElementsToTrack.Contains(pName);
		}
	}
}
