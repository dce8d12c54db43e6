namespace UnityEngine
{
	/// <summary>
	/// The client's shorthand for a UI component's RectTransform. It sits in the engine's namespace
	/// so that every file using UnityEngine has it.
	/// </summary>
	public static class ComponentExtensions
	{
		public static RectTransform rectTransform(this Component pComponent)
		{
			return pComponent.transform as RectTransform;
		}
	}
}
