// Stand-in for the WebGL plug-ins' page helper: opening a link in a new browser tab. Outside a
// browser page the engine's Application.OpenURL does that work.
using UnityEngine;

public static class WebGLHelper
{
	public static void OpenURLNewTab(string pUrl)
	{
		Application.OpenURL(pUrl);
	}
}
