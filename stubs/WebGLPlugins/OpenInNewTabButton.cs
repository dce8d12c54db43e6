// Stand-in for the WebGL plug-ins' OpenInNewTabButton (WebGL.Plugins.UI): a component whose OnPress
// event runs the client's listeners when the button is pressed.
using UnityEngine;
using UnityEngine.Events;

namespace WebGL.Plugins.UI
{
	public class OpenInNewTabButton : MonoBehaviour
	{
		public UnityEvent OnPress = new UnityEvent();
	}
}
