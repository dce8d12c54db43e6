// The engine's part for the views: the client loads each view by its UiElementNames path from
// Resources. There are no prefab files here, so each view ships in its plainest form: an inactive
// object carrying the view's own component (the class named like the view) and, for each serialized
// reference that the prefab would fill, a child object with that part (texts, buttons, widgets, ...;
// lists stay empty), nothing drawn.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;

namespace ElroRia.Start
{
	public static class ViewPrefabs
	{
		private const int PART_DEPTH = 3;

		public static void Register()
		{
			Type[] lViews = typeof(AViewController).Assembly.GetTypes().Where(t => typeof(AViewController).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
			foreach (FieldInfo lField in typeof(UiElementNames).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				UIAssetDescriptionVO lAsset = lField.GetValue(null) as UIAssetDescriptionVO;
				Type lView = lAsset == null ? null : lViews.FirstOrDefault(t => t.Name == lAsset.name);
				if (lView == null)
				{
					continue;
				}
				Resources.Register(lAsset.path, Build(lAsset.name, lView));
			}
		}

		/// <summary>An inactive object with the component pType and its serialized parts.</summary>
		public static GameObject Build(string pName, Type pType)
		{
			GameObject lPrefab = new GameObject(pName);
			lPrefab.SetActive(false);
			AddParts(lPrefab.AddComponent(pType), PART_DEPTH);
			return lPrefab;
		}

		private static void AddParts(Component pComponent, int pDepth)
		{
			for (Type lType = pComponent.GetType(); lType != null && lType != typeof(MonoBehaviour); lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((!lField.IsPublic && lField.GetCustomAttribute<SerializeField>() == null) || lField.IsNotSerialized || lField.GetValue(pComponent) != null)
					{
						continue;
					}
					Type lPart = lField.FieldType;
					if (lPart.IsArray && IsPart(lPart.GetElementType()))
					{
						lField.SetValue(pComponent, Array.CreateInstance(lPart.GetElementType(), 0));
					}
					else if (typeof(IList).IsAssignableFrom(lPart) && lPart.IsGenericType && IsPart(lPart.GetGenericArguments()[0]))
					{
						lField.SetValue(pComponent, Activator.CreateInstance(lPart));
					}
					else if (pDepth > 0 && IsPart(lPart) && !lPart.IsAbstract)
					{
						GameObject lChild = new GameObject(lField.Name);
						lChild.transform.SetParent(pComponent.transform, false);
						if (lPart == typeof(GameObject))
						{
							lField.SetValue(pComponent, lChild);
						}
						else
						{
							Component lAdded = typeof(Transform).IsAssignableFrom(lPart) ? lChild.transform : lChild.AddComponent(lPart);
							lField.SetValue(pComponent, lAdded);
							if (lAdded is MonoBehaviour)
							{
								AddParts(lAdded, pDepth - 1);
							}
						}
					}
				}
			}
		}

		private static bool IsPart(Type pType)
		{
			return pType == typeof(GameObject) || typeof(Component).IsAssignableFrom(pType);
		}
	}
}
