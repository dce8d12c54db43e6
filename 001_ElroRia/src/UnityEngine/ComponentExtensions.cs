namespace UnityEngine
{
	/// <summary>
	/// The client's shorthands on components: a UI component's RectTransform, and getting or adding
	/// a component. They sit in the engine's namespace so that every file using UnityEngine has them.
	/// </summary>
	public static class ComponentExtensions
	{
		public static RectTransform rectTransform(this Component pComponent)
		{
			return pComponent.transform as RectTransform;
		}

		/// <summary>
		/// The component of type T on the same object; one is added when there is none yet.
		/// </summary>
		public static T GetOrAddComponent<T>(this Component pComponent) where T : Component
		{
			T lComponent = pComponent.GetComponent<T>();
			if (lComponent == null)
			{
				lComponent = pComponent.gameObject.AddComponent<T>();
			}
			return lComponent;
		}
	}
}
