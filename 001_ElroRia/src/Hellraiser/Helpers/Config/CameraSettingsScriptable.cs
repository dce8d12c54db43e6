using ElroRia.Hellraiser.Camera.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// A camera's settings per screen aspect ratio: the default and the additional ones that
	/// BaseCamera picks the closest from.
	/// </summary>
	public class CameraSettingsScriptable : ScriptableObject
	{
		public CameraSettingsVO defaultSettings;
		public CameraSettingsVO[] additionalSettings = new CameraSettingsVO[0];
	}
}
