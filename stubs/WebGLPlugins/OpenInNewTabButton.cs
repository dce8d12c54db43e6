// Stand-in for the WebGL plug-ins' OpenInNewTabButton (WebGL.Plugins.UI): a component whose OnPress
// event runs the client's listeners when the button that it sits on is pressed.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace WebGL.Plugins.UI
{
	public class OpenInNewTabButton : MonoBehaviour
	{
		public UnityEvent OnPress = new UnityEvent();

		private void Awake()
		{
			Button lButton = GetComponent<Button>();
			if (lButton != null)
			{
				lButton.onClick.AddListener(OnPress.Invoke);
			}
		}
	}
}
