// The engine's part for a player's taps: there is no screen here, so the console line
// `click NAME` presses the active button whose object, or the container it sits in, is named NAME,
// as a tap on it would.
using System.Linq;
using Opencoding.CommandHandlerSystem;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Start
{
	public static class Taps
	{
		public static void Listen()
		{
			CommandHandlers.RegisterCommandHandlers(typeof(Taps));
		}

		[CommandHandler(Name = "click", Description = "Presses the active button (or the button in the container) with this name.")]
		public static void Click(string pName)
		{
			Button lButton = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.interactable &&
				(b.gameObject.name == pName || (b.transform.parent != null && b.transform.parent.name == pName)));
			if (lButton == null)
			{
				Debug.Log("No active button named " + pName);
				return;
			}
			Debug.Log("Clicked " + pName);
			lButton.onClick.Invoke();
		}
	}
}
