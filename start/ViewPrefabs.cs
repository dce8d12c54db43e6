// The engine's part for the views: the client loads each view by its UiElementNames path from
// Resources. There are no prefab files here, so each view ships in its plainest form: an inactive
// object carrying the view's own component (the class named like the view) and, for each serialized
// reference that the prefab would fill, a child object with that part (texts, buttons, widgets, ...;
// lists stay empty; a serializable plain class gets its default instance), and the widget holders
// that its code asks for by container name or type (shipped in Prefabs/UserInterface/parts.json),
// each holding a widget prefab built the same way; nothing drawn.
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Start
{
	public static class ViewPrefabs
	{
		private const int PART_DEPTH = 3;
		private const string PARTS = "Prefabs/UserInterface/parts";

		private static Dictionary<string, ViewParts> s_parts;
		private static readonly Dictionary<Type, UIWidgetPrefab> s_widgets = new Dictionary<Type, UIWidgetPrefab>();

		/// <summary>The holders a view or widget class asks for: buttons by container name, widgets by type and container.</summary>
		private class ViewParts
		{
			public Dictionary<string, string> buttons { get; set; }
			public List<string[]> widgets { get; set; }
		}

		public static void Register()
		{
			Type[] lViews = typeof(AViewController).Assembly.GetTypes().Where(t => typeof(AViewController).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
			foreach (FieldInfo lField in typeof(UiElementNames).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				UIAssetDescriptionVO lAsset = lField.GetValue(null) as UIAssetDescriptionVO;
				// A prefab variant carries its view's name with more around it (MainStatusBarPanelOldStyle,
				// PrimeTimeSpecialOfferIcon).
				Type lView = lAsset == null ? null : lViews.FirstOrDefault(t => t.Name == lAsset.name) ?? lViews.Where(t => lAsset.name.Contains(t.Name, StringComparison.Ordinal)).OrderByDescending(t => t.Name.Length).FirstOrDefault();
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
			Fill(lPrefab.AddComponent(pType));
			return lPrefab;
		}

		/// <summary>Gives pComponent's empty serialized fields their parts, as a prefab or scene file would.</summary>
		public static void Fill(Component pComponent)
		{
			AddParts(pComponent, PART_DEPTH);
		}

		private static void AddParts(Component pComponent, int pDepth)
		{
			AddHolders(pComponent);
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
					else if (lPart.IsClass && !IsPart(lPart) && lPart.GetCustomAttribute<SerializableAttribute>() != null && lPart.GetConstructor(Type.EmptyTypes) != null)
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
							Component lAdded = typeof(Transform).IsAssignableFrom(lPart) ? lChild.transform : AddPart(lChild, lPart);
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

		private static void AddHolders(Component pComponent)
		{
			UIViewPrefab lView = pComponent as UIViewPrefab;
			UIWidgetPrefab lWidget = pComponent as UIWidgetPrefab;
			if (lView == null && lWidget == null)
			{
				return;
			}
			if (s_parts == null)
			{
				s_parts = JsonSerializer.Deserialize<Dictionary<string, ViewParts>>(Resources.Load<TextAsset>(PARTS).text);
			}
			List<WidgetHolder> lHolders = lView != null ? lView.WidgetHolders : lWidget.WidgetHolders;
			List<ButtonWidgetHolder> lButtons = lView != null ? lView.ButtonWidgetHolders : lWidget.ButtonWidgetHolders;
			for (Type lType = pComponent.GetType(); lType != null; lType = lType.BaseType)
			{
				ViewParts lParts;
				if (!s_parts.TryGetValue(lType.Name, out lParts))
				{
					continue;
				}
				foreach (KeyValuePair<string, string> lButton in lParts.buttons)
				{
					lButtons.Add(new ButtonWidgetHolder { WidgetPrefab = WidgetPrefab(lButton.Value), Container = Container(pComponent, lButton.Key) });
				}
				foreach (string[] lEntry in lParts.widgets)
				{
					UIWidgetPrefab lPrefab = WidgetPrefab(lEntry[0]);
					if (lPrefab != null)
					{
						lHolders.Add(new WidgetHolder { WidgetPrefab = lPrefab, Container = Container(pComponent, lEntry[1]) });
					}
				}
			}
		}

		private static RectTransform Container(Component pOwner, string pName)
		{
			GameObject lContainer = new GameObject(pName);
			lContainer.transform.SetParent(pOwner.transform, false);
			return (RectTransform)lContainer.transform;
		}

		/// <summary>One prefab per widget class, built once; null for a name that is no widget class.</summary>
		private static UIWidgetPrefab WidgetPrefab(string pName)
		{
			Type lType = typeof(UIWidgetPrefab).Assembly.GetTypes().FirstOrDefault(t => t.Name == pName && typeof(UIWidgetPrefab).IsAssignableFrom(t) && !t.IsAbstract);
			if (lType == null)
			{
				return null;
			}
			UIWidgetPrefab lPrefab;
			if (!s_widgets.TryGetValue(lType, out lPrefab))
			{
				GameObject lObject = new GameObject(pName);
				lObject.SetActive(false);
				Resources.Register("Prefabs/UserInterface/Widgets/" + pName, lObject);
				lPrefab = (UIWidgetPrefab)AddPart(lObject, lType);
				s_widgets[lType] = lPrefab;
				Fill(lPrefab);
				// The components that it requires (a button's sound) get their parts too.
				foreach (MonoBehaviour lRequired in lObject.GetComponents<MonoBehaviour>().Where(c => c != lPrefab))
				{
					Fill(lRequired);
				}
			}
			return lPrefab;
		}

		/// <summary>A button's or toggle's widget comes with the engine's control that it wraps.</summary>
		private static Component AddPart(GameObject pObject, Type pType)
		{
			if (typeof(UIToggle).IsAssignableFrom(pType))
			{
				pObject.AddComponent<Toggle>();
			}
			else if (typeof(UIButton).IsAssignableFrom(pType))
			{
				pObject.AddComponent<Button>();
			}
			return pObject.AddComponent(pType);
		}

		private static bool IsPart(Type pType)
		{
			return pType == typeof(GameObject) || typeof(Component).IsAssignableFrom(pType);
		}
	}
}
