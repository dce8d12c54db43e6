using UnityEngine;

namespace ElroRia.Hellraiser.Cheat.Components
{
	/// <summary>
	/// Keeps the game running at Speed times normal while it exists; the console's RemoveSpeedUp
	/// destroys it and sets the time scale back to 1.
	/// </summary>
	public class SpeedupCheatComponent : MonoBehaviour
	{
		public float Speed = 8f;

		void Update()
		{
			Time.timeScale = Speed;
		}

		/// <summary>Normal speed again once it is gone, also when its last Update ran after RemoveSpeedUp's reset.</summary>
		void OnDestroy()
		{
			Time.timeScale = 1f;
		}
	}
}
