using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Extensions
{
	public static class TransformExtensions
	{
		/// <summary>
		/// Depth-first search of all descendants for the first one with the given name; null if
		/// there is none.
		/// </summary>
		public static Transform FindDeepChild(this Transform pParent, string pName)
		{
			for (int i = 0; i < pParent.childCount; i++)
			{
				Transform lChild = pParent.GetChild(i);
				if (lChild.name == pName)
				{
					return lChild;
				}

				Transform lFound = lChild.FindDeepChild(pName);
				if (lFound != null)
				{
					return lFound;
				}
			}

			return null;
		}
	}
}
