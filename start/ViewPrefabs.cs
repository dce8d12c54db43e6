// The engine's part for the views: the client loads each view by its UiElementNames path from
// Resources. There are no prefab files here, so each view ships in its plainest form: an inactive
// object carrying the view's own component (the class named like the view) and, for each serialized
// reference that the prefab would fill, a child object with that part (texts, buttons, widgets, ...;
// lists stay empty unless counted; a serializable plain class gets its default instance), and the widget holders
// that its code asks for by container name or type, with the extra components it takes from them
// (shipped in Prefabs/UserInterface/parts.json),
// each holding a widget prefab built the same way; nothing drawn.
// A class's line in parts.json: "buttons" {container (or "Root/container", under the part Root): button widget class(", DisableOnStart":
// its button starts hidden)}, "widgets" [[widget class,
// container(, "DisableOnStart": the holder's widget starts hidden)]], "extras" {part (a list: each entry) or container, or
// "gameObject" for the view's own object: [component classes]; "Root/part": the part sits under the part Root; a class "Class@Line":
// its parts from the parts line Line}, "children" {name: [component classes]}: child objects that no field names (a menu's
// categories, which the code finds by GetComponentsInChildren), "onClick" {part: method}: the button
// that the prefab wires to the class's method without arguments (its persistent listener), "method(3)" with that int argument, or with
// "field.method" to a method of the part in that field;
// the part is a serialized field of that name (a button, or an object that gets one), "gameObject" for
// the class's own object, or else a new child object so named; and "values" {field: value}: the
// inspector's values of the class's serialized fields, a serializable class's as {field: value} (an
// enum by its names, flags as "A, B"; an asset by its Resources path; the class then gets its
// OnAfterDeserialize); "counts" {field: entries}: a list or array of parts gets as many child parts, an
// array of a serializable class as many blocks, a single part as many blank children (a grid's stars);
// "prefabs" [names]: the UiElementNames prefabs that carry the class under another name. A "widgets"
// entry may also name the parts line of the widgets that this holder's widget holds in this view (a
// tab controller's tabs), and a "buttons" class, after an '@', the parts line of its button's prefab
// (a variant whose own click is wired: "UICostButton@CreateAllianceButton").
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.InfernalBot;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AdventureModeDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ShopDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;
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
		private const string DISABLE_ON_START = "DisableOnStart";

		private static Dictionary<string, ViewParts> s_parts;
		private static Dictionary<string, Type> s_components;
		private static readonly Dictionary<string, UIWidgetPrefab> s_widgets = new Dictionary<string, UIWidgetPrefab>();

		/// <summary>The holders a view or widget class asks for: buttons by container name, widgets by type and container.</summary>
		private class ViewParts
		{
			public Dictionary<string, string> buttons { get; set; }
			public List<string[]> widgets { get; set; }
			/// <summary>More components that the code takes from a part (a field, or a button's container) by GetComponent.</summary>
			public Dictionary<string, string[]> extras { get; set; }
			/// <summary>Child objects that no field names, with their components.</summary>
			public Dictionary<string, string[]> children { get; set; }
			/// <summary>How many entries an array of a serializable plain class (a view's settings blocks) holds, or how many blank children a part has.</summary>
			public Dictionary<string, int> counts { get; set; }
			/// <summary>The buttons that the prefab wires to the class's methods: part name, method name.</summary>
			public Dictionary<string, string> onClick { get; set; }
			/// <summary>The inspector's values of the class's serialized fields.</summary>
			public Dictionary<string, JsonElement> values { get; set; }
			/// <summary>The prefabs that carry the class under another name (StageIntro: StageIntroPopup).</summary>
			public string[] prefabs { get; set; }
		}

		public static void Register()
		{
			Type[] lViews = typeof(AViewController).Assembly.GetTypes().Where(t => typeof(AViewController).IsAssignableFrom(t) && !t.IsAbstract).ToArray();
			// The prime day dialog's reward entry, a prefab that the dialog's prefab references (parts.json values): an active asset.
			GameObject lRewardEntry = Build(AssetsNames.PRIME_DAY_REWARD_CONTAINER_WIDGET.name, typeof(PrimeDayRewardContainerWidget));
			lRewardEntry.SetActive(true);
			Resources.Register(AssetsNames.PRIME_DAY_REWARD_CONTAINER_WIDGET.path, lRewardEntry);
			// The gacha dialog's ticket entry, another such prefab; its copy shows once the dialog fills it in.
			Resources.Register(AssetsNames.GACHA_TICKET_ENTRY.path, Build(AssetsNames.GACHA_TICKET_ENTRY.name, ComponentType(AssetsNames.GACHA_TICKET_ENTRY.name)));
			// The help book items' graphic (parts.json values): missing art, a blank placeholder.
			Resources.Register("Prefabs/UserInterface/HelpBook/HelpGraphic", new GameObject("HelpGraphic"));
			foreach (FieldInfo lField in typeof(UiElementNames).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				UIAssetDescriptionVO lAsset = lField.GetValue(null) as UIAssetDescriptionVO;
				// A prefab variant carries its view's name with more around it (MainStatusBarPanelOldStyle,
				// PrimeTimeSpecialOfferIcon).
				// A prefab named apart from its class is named in the class's parts.
				Type lView = lAsset == null ? null : ComponentType(Parts.FirstOrDefault(p => p.Value.prefabs != null && p.Value.prefabs.Contains(lAsset.name)).Key ?? string.Empty) ?? lViews.FirstOrDefault(t => t.Name == lAsset.name) ?? lViews.Where(t => lAsset.name.Contains(t.Name, StringComparison.Ordinal)).OrderByDescending(t => t.Name.Length).FirstOrDefault();
				if (lView == null)
				{
					continue;
				}
				GameObject lPrefab = Build(lAsset.name, lView);
				Resources.Register(lAsset.path, lPrefab);
				// An offer icon is placed, not shown, by the UIManager, and a plain view (the skills panel) is
				// copied by its factory: their prefabs are active assets, as the engine's are.
				lPrefab.SetActive(typeof(AViewController<SpecialOfferIconVO>).IsAssignableFrom(lView) || !typeof(AViewController).IsAssignableFrom(lView));
			}
			// The PvP season's offer icon (an asset, not a view of UiElementNames), which Home places in the season's last day.
			GameObject lSeasonIcon = Build(AssetsNames.PVP_SEASON_ICON.name, typeof(SpecialOfferIcon));
			lSeasonIcon.SetActive(true);
			Resources.Register(AssetsNames.PVP_SEASON_ICON.path, lSeasonIcon);
			// The shop dialog's item and category tab, which it loads by path from Resources.
			// The picture loader that a view puts a bundle's picture in.
			Resources.Register(AssetsNames.ASYNC_SPRITE_LOADER.path, Build(AssetsNames.ASYNC_SPRITE_LOADER.name, typeof(AsyncImageLoader)));
			// A world's reward widget shows a chest picture per reward of the world (three): blank pictures.
			SetChests(WidgetPrefab(nameof(AdventureModeWorldRewardWidget), null));
			Resources.Register(ResourcePathGenerator.GetShopItemPath(), Build("ShopItem", typeof(ShopItemWidget)));
			Resources.Register(ResourcePathGenerator.GetShopCategoryItemPath(), Build("ShopCategoryItem", typeof(ShopCategoryWidget)));
			// The bot's controller, which its setup loads by path and copies: a BotController with its
			// behaviour tree, an active asset as the engine's are, so that its copy wakes.
			GameObject lBot = Build("InfernalBotController", typeof(BotController));
			lBot.SetActive(true);
			Resources.Register("InfernalBot/InfernalBotController", lBot);
			// The heroes' icons and the relics' icon, which the icon factory loads by path; a pending
			// merge's icon is an active asset, as the engine's are, so that its copy wakes (its skip button's cost).
			foreach (UIAssetDescriptionVO lIcon in new[] { AssetsNames.CHARACTER_ICON_WIDGET, AssetsNames.CHAOS_MERGE_ICON_WIDGET, AssetsNames.COLLECTION_MAP_CHARACTER_ICON_WIDGET })
			{
				Resources.Register(lIcon.path, Build(lIcon.name, ComponentType(lIcon.name)));
			}
			Resources.Load<GameObject>(AssetsNames.CHAOS_MERGE_ICON_WIDGET.path).SetActive(true);
			Resources.Register("Prefabs/UserInterface/Icons/EquipmentIcon", Build("EquipmentIcon", typeof(EquipmentIconComponent)));
		}

		private static void SetChests(UIWidgetPrefab pWidget)
		{
			InitScene.SetField(pWidget, "chestImages", Enumerable.Range(0, 3).Select(c => Sprite.Create(null, new Rect(), Vector2.zero)).ToArray());
		}

		/// <summary>An inactive object with the component pType and its serialized parts.</summary>
		public static GameObject Build(string pName, Type pType)
		{
			GameObject lPrefab = new GameObject(pName);
			lPrefab.SetActive(false);
			Component lComponent = lPrefab.AddComponent(pType);
			Fill(lComponent);
			// What the code takes from the view's own object by GetComponent(InChildren).
			AddExtras(lPrefab, Extras(lComponent, "gameObject"));
			return lPrefab;
		}

		/// <summary>Gives pComponent's empty serialized fields their parts, as a prefab or scene file would.</summary>
		public static void Fill(Component pComponent, string pParts = null)
		{
			AddParts(pComponent, PART_DEPTH, pParts);
		}

		/// <summary>pParts names the parts entry of pComponent's own class where its prefab holds other widgets than the class's.</summary>
		private static void AddParts(Component pComponent, int pDepth, string pParts = null)
		{
			AddHolders(pComponent, pParts);
			for (Type lType = pComponent.GetType(); lType != null && lType != typeof(MonoBehaviour); lType = lType.BaseType)
			{
				foreach (FieldInfo lField in lType.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// A serializable plain object is there already, as the engine makes one; its parts are filled.
					if ((!lField.IsPublic && lField.GetCustomAttribute<SerializeField>() == null) || lField.IsNotSerialized || (lField.GetValue(pComponent) != null && !IsPlain(lField.FieldType) && !IsPartList(lField.FieldType)))
					{
						continue;
					}
					Type lPart = lField.FieldType;
					if (IsPartList(lPart))
					{
						// As many parts as the counts give (a skills panel's two skill buttons, a hero's stars), else none.
						Type lElement = lPart.IsArray ? lPart.GetElementType() : lPart.GetGenericArguments()[0];
						IList lList = (IList)(lPart.IsArray ? Activator.CreateInstance(typeof(List<>).MakeGenericType(lElement)) : lField.GetValue(pComponent) ?? Activator.CreateInstance(lPart));
						for (int i = Count(pComponent, lField.Name); i > lList.Count; )
						{
							GameObject lChild = new GameObject(lField.Name + lList.Count);
							lChild.transform.SetParent(pComponent.transform, false);
							// The components that each entry carries (a star's particles).
							AddExtras(lChild, Extras(pComponent, lField.Name));
							Component lAdded = lElement == typeof(GameObject) || typeof(Transform).IsAssignableFrom(lElement) ? lChild.transform : AddPart(lChild, lElement);
							lList.Add(lElement == typeof(GameObject) ? (object)lChild : lAdded);
							if (lAdded is MonoBehaviour && pDepth > 0)
							{
								AddParts(lAdded, pDepth - 1);
							}
						}
						if (lPart.IsArray)
						{
							Array lArray = Array.CreateInstance(lElement, lList.Count);
							lList.CopyTo(lArray, 0);
							lField.SetValue(pComponent, lArray);
						}
						else
						{
							lField.SetValue(pComponent, lList);
						}
					}
					else if (IsPlain(lPart) || (lPart.IsArray && IsPlain(lPart.GetElementType())))
					{
						lField.SetValue(pComponent, Plain(lPart, pComponent, lField.Name, lField.GetValue(pComponent)));
					}
					else if (lPart == typeof(AnimationClip))
					{
						// A clip that the view plays, blank art.
						lField.SetValue(pComponent, new AnimationClip { name = lField.Name });
					}
					else if (typeof(AViewController).IsAssignableFrom(lPart) && pComponent.GetComponentInParent<AViewController>() is AViewController lOwner && lPart.IsInstanceOfType(lOwner))
					{
						// A part's reference back to the view that it sits in.
						lField.SetValue(pComponent, lOwner);
					}
					else if (pDepth > 0 && IsPart(lPart) && !lPart.IsAbstract)
					{
						// A part that holds containers (Container's "Root/Name") is there already; an extras key
						// "Root/Name" puts the part Name under the part Root (a skill's hold target on its icon).
						string lUnder = Lines(pComponent).SelectMany(p => p.extras?.Keys ?? Enumerable.Empty<string>()).FirstOrDefault(k => k.EndsWith("/" + lField.Name, StringComparison.Ordinal));
						GameObject lChild = pComponent.transform.Find(lUnder ?? lField.Name)?.gameObject ?? (lUnder != null ? Container(pComponent, lUnder).gameObject : new GameObject(lField.Name));
						if (lUnder == null) lChild.transform.SetParent(pComponent.transform, false);
						AddChildren(pComponent, lField.Name, lChild);
						if (lPart == typeof(GameObject))
						{
							lField.SetValue(pComponent, lChild);
							AddExtras(lChild, Extras(pComponent, lField.Name));
							// A prefab field's other components get their parts too (the client's own, a list entry's, have theirs from AddExtras: filled twice, their wired buttons took two listeners).
							foreach (MonoBehaviour lExtra in lChild.GetComponents<MonoBehaviour>().Where(e => e.GetType().Assembly != typeof(AViewController).Assembly)) AddParts(lExtra, pDepth - 1);
						}
						else
						{
							Component lAdded = typeof(Transform).IsAssignableFrom(lPart) ? lChild.transform : AddPart(lChild, lPart);
							AddExtras(lChild, Extras(pComponent, lField.Name));
							lField.SetValue(pComponent, lAdded);
							if (lAdded is MonoBehaviour)
							{
								AddParts(lAdded, pDepth - 1);
							}
						}
					}
				}
			}
			foreach (KeyValuePair<string, string[]> lChild in Lines(pComponent, pParts).Where(p => p.children != null).SelectMany(p => p.children))
			{
				AddExtras(Container(pComponent, lChild.Key).gameObject, lChild.Value);
			}
			AddWiring(pComponent, pParts);
		}

		/// <summary>The inspector values and the wired buttons of pComponent's class (or of its parts entry pParts) and its bases.</summary>
		private static void AddWiring(Component pComponent, string pParts = null)
		{
			foreach (ViewParts lParts in Lines(pComponent, pParts))
			{
				SetValues(pComponent, lParts.values);
				foreach (KeyValuePair<string, string> lWire in lParts.onClick ?? new Dictionary<string, string>())
				{
					object lPart = lWire.Key == "gameObject" ? pComponent.gameObject : InitScene.Field(pComponent, lWire.Key)?.GetValue(pComponent);
					GameObject lObject = lPart is Component ? ((Component)lPart).gameObject : lPart as GameObject;
					if (lObject == null)
					{
						lObject = new GameObject(lWire.Key);
						lObject.transform.SetParent(pComponent.transform, false);
					}
					string[] lArgument = lWire.Value.TrimEnd(')').Split('(');
					string[] lCall = lArgument[0].Split('.');
					UnityEngine.Object lTarget = lCall.Length > 1 ? (UnityEngine.Object)InitScene.Field(pComponent, lCall[0]).GetValue(pComponent) : pComponent;
					(lObject.GetComponent<Button>() ?? lObject.AddComponent<Button>()).onClick.AddPersistentListener(lTarget, lCall[lCall.Length - 1], lArgument.Skip(1).Select(a => (object)int.Parse(a)).ToArray());
				}
			}
		}

		/// <summary>Sets pTarget's fields to pValues, a serializable class's field by its own values.</summary>
		private static void SetValues(object pTarget, Dictionary<string, JsonElement> pValues)
		{
			foreach (KeyValuePair<string, JsonElement> lValue in pValues ?? new Dictionary<string, JsonElement>())
			{
				FieldInfo lField = InitScene.Field(pTarget, lValue.Key);
				if (lValue.Value.ValueKind == JsonValueKind.Object)
				{
					object lInner = lField.GetValue(pTarget);
					SetValues(lInner, lValue.Value.Deserialize<Dictionary<string, JsonElement>>());
					(lInner as ISerializationCallbackReceiver)?.OnAfterDeserialize();
				}
				else if (lValue.Value.ValueKind == JsonValueKind.Array && lField.FieldType.IsArray && lValue.Value.EnumerateArray().All(e => e.ValueKind == JsonValueKind.Object))
				{
					// An array of a serializable struct or class (a menu's items), each entry by its own values.
					Array lArray = Array.CreateInstance(lField.FieldType.GetElementType(), lValue.Value.GetArrayLength());
					int lIndex = 0;
					foreach (JsonElement lEntry in lValue.Value.EnumerateArray())
					{
						object lItem = Activator.CreateInstance(lArray.GetType().GetElementType());
						SetValues(lItem, lEntry.Deserialize<Dictionary<string, JsonElement>>());
						lArray.SetValue(lItem, lIndex++);
					}
					lField.SetValue(pTarget, lArray);
				}
				else
				{
					Type lType = lField.FieldType;
					lField.SetValue(pTarget, lType.IsEnum ? Enum.Parse(lType, lValue.Value.GetString()) : typeof(UnityEngine.Object).IsAssignableFrom(lType) ? Resources.Load(lValue.Value.GetString(), lType) : lValue.Value.Deserialize(lType));
				}
			}
		}

		/// <summary>The blank children (a grid's stars) that the parts' counts give for pName, under pPart.</summary>
		private static void AddChildren(Component pOwner, string pName, GameObject pPart)
		{
			for (int i = Count(pOwner, pName); i > 0; i--) new GameObject(pName + pPart.transform.childCount).transform.SetParent(pPart.transform, false);
		}

		private static bool IsPlain(Type pType)
		{
			return pType.IsClass && !IsPart(pType) && pType.GetCustomAttribute<SerializableAttribute>() != null && pType.GetConstructor(Type.EmptyTypes) != null;
		}

		/// <summary>An array or a list of parts.</summary>
		private static bool IsPartList(Type pType)
		{
			return (pType.IsArray && IsPart(pType.GetElementType())) || (typeof(IList).IsAssignableFrom(pType) && pType.IsGenericType && IsPart(pType.GetGenericArguments()[0]));
		}

		/// <summary>How many entries the parts of pOwner's class or its bases give the list or array pName (else none).</summary>
		private static int Count(Component pOwner, string pName)
		{
			int lCount = 0;
			return Lines(pOwner).Select(p => p.counts != null && p.counts.TryGetValue(pName, out lCount) ? lCount : 0).FirstOrDefault(c => c != 0);
		}

		/// <summary>
		/// A serializable plain class (a block of the view's settings) with its parts on a child of
		/// pOwner's object; an array of them has as many as the parts' counts give for pName (else none).
		/// </summary>
		private static object Plain(Type pType, Component pOwner, string pName, object pPlain)
		{
			if (pType.IsArray)
			{
				int lCount = Count(pOwner, pName);
				Array lArray = Array.CreateInstance(pType.GetElementType(), lCount);
				for (int i = 0; i < lCount; i++) lArray.SetValue(Plain(pType.GetElementType(), pOwner, pName + i, null), i);
				return lArray;
			}
			object lPlain = pPlain ?? Activator.CreateInstance(pType);
			GameObject lBlock = new GameObject(pName);
			lBlock.transform.SetParent(pOwner.transform, false);
			foreach (FieldInfo lField in pType.GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type lPart = lField.FieldType;
				if (lField.GetValue(lPlain) != null && !IsPlain(lPart))
				{
					continue;
				}
				if (lPart.IsArray && IsPart(lPart.GetElementType()))
				{
					lField.SetValue(lPlain, Array.CreateInstance(lPart.GetElementType(), 0));
				}
				else if (IsPart(lPart) && !lPart.IsAbstract)
				{
					GameObject lChild = new GameObject(lField.Name);
					lChild.transform.SetParent(lBlock.transform, false);
					lField.SetValue(lPlain, lPart == typeof(GameObject) ? lChild : typeof(Transform).IsAssignableFrom(lPart) ? lChild.transform : (object)AddPart(lChild, lPart));
				}
				else if (IsPlain(lPart) || (lPart.IsArray && IsPlain(lPart.GetElementType())))
				{
					lField.SetValue(lPlain, Plain(lPart, pOwner, lField.Name, lField.GetValue(lPlain)));
				}
			}
			return lPlain;
		}

		private static void AddHolders(Component pComponent, string pParts)
		{
			UIViewPrefab lView = pComponent as UIViewPrefab;
			UIWidgetPrefab lWidget = pComponent as UIWidgetPrefab;
			if (lView == null && lWidget == null)
			{
				return;
			}
			List<WidgetHolder> lHolders = lView != null ? lView.WidgetHolders : lWidget.WidgetHolders;
			List<ButtonWidgetHolder> lButtons = lView != null ? lView.ButtonWidgetHolders : lWidget.ButtonWidgetHolders;
			foreach (ViewParts lParts in Lines(pComponent, pParts))
			{
				foreach (KeyValuePair<string, string> lButton in lParts.buttons)
				{
					// "Class@Entry": the parts entry of this button's own prefab (a variant that wires its click);
					// "Class, DisableOnStart": the holder's button starts hidden.
					string[] lClass = lButton.Value.Split(", ")[0].Split('@');
					lButtons.Add(new ButtonWidgetHolder { WidgetPrefab = WidgetPrefab(lClass[0], Extras(pComponent, lButton.Key), lClass.Skip(1).FirstOrDefault()), Container = Container(pComponent, lButton.Key), DisableOnStart = lButton.Value.EndsWith(", " + DISABLE_ON_START, StringComparison.Ordinal) });
				}
				foreach (string[] lEntry in lParts.widgets)
				{
					// A third name: the parts entry of this holder's own widgets (a tab controller's tabs).
					UIWidgetPrefab lPrefab = WidgetPrefab(lEntry[0], null, lEntry.Skip(2).FirstOrDefault(e => e != DISABLE_ON_START));
					if (lPrefab != null)
					{
						lHolders.Add(new WidgetHolder { WidgetPrefab = lPrefab, Container = Container(pComponent, lEntry[1]), DisableOnStart = lEntry.Skip(2).Contains(DISABLE_ON_START) });
						AddExtras(lHolders[lHolders.Count - 1].Container.gameObject, Extras(pComponent, lEntry[1]));
					}
				}
			}
		}

		private static Dictionary<string, ViewParts> Parts
		{
			get { return s_parts ?? (s_parts = JsonSerializer.Deserialize<Dictionary<string, ViewParts>>(Resources.Load<TextAsset>(PARTS).text)); }
		}

		/// <summary>A component class by name: the client's own classes and those of the libraries it uses.</summary>
		private static Type ComponentType(string pName)
		{
			if (s_components == null)
			{
				Assembly lClient = typeof(AViewController).Assembly;
				s_components = new Dictionary<string, Type>();
				foreach (Type lType in new[] { lClient }.Concat(lClient.GetReferencedAssemblies().Select(Assembly.Load)).SelectMany(a => a.GetTypes()).Where(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract))
				{
					s_components.TryAdd(lType.Name, lType);
				}
			}
			Type lFound;
			return s_components.TryGetValue(pName, out lFound) ? lFound : null;
		}

		/// <summary>A new container named pName; "Root/Name" puts it under the owner's part Root (a content root that the code shows and hides).</summary>
		private static RectTransform Container(Component pOwner, string pName)
		{
			string[] lPath = pName.Split('/');
			Transform lParent = pOwner.transform;
			if (lPath.Length > 1)
			{
				lParent = pOwner.transform.Find(lPath[0]) ?? new GameObject(lPath[0]).transform;
				lParent.SetParent(pOwner.transform, false);
			}
			GameObject lContainer = new GameObject(lPath[lPath.Length - 1]);
			lContainer.transform.SetParent(lParent, false);
			return (RectTransform)lContainer.transform;
		}

		/// <summary>The parts lines of pComponent's class (or the line pParts in its place) and of its bases, the class's first.</summary>
		private static IEnumerable<ViewParts> Lines(Component pComponent, string pParts = null)
		{
			for (Type lType = pComponent.GetType(); lType != null; lType = lType.BaseType)
			{
				ViewParts lParts;
				if (Parts.TryGetValue(lType == pComponent.GetType() ? pParts ?? lType.Name : lType.Name, out lParts))
				{
					yield return lParts;
				}
			}
		}

		/// <summary>The extra components named for pPart in the parts of pComponent's class or its bases.</summary>
		private static string[] Extras(Component pComponent, string pPart)
		{
			string[] lExtras = null;
			return Lines(pComponent).Select(p => p.extras != null && p.extras.TryGetValue(pPart, out lExtras) ? lExtras : null).FirstOrDefault(e => e != null);
		}

		private static void AddExtras(GameObject pObject, string[] pExtras)
		{
			foreach (string lName in pExtras ?? new string[0])
			{
				// "Class@Line": its parts from the parts line Line (one of several categories of a menu).
				string[] lClass = lName.Split('@');
				Type lType = ComponentType(lClass[0]);
				if (lType != null && pObject.GetComponent(lType) == null)
				{
					Component lAdded = pObject.AddComponent(lType);
					// One of the client's own (a list's item view) gets its serialized parts too.
					if (lType.Assembly == typeof(AViewController).Assembly && lAdded is MonoBehaviour)
					{
						Fill(lAdded, lClass.Skip(1).FirstOrDefault());
					}
				}
			}
		}

		/// <summary>One prefab per widget class (and extra components), built once; null for a name that is no widget class.</summary>
		private static UIWidgetPrefab WidgetPrefab(string pName, string[] pExtras, string pParts = null)
		{
			Type lType = ComponentType(pName);
			if (lType == null || !typeof(UIWidgetPrefab).IsAssignableFrom(lType))
			{
				return null;
			}
			UIWidgetPrefab lPrefab;
			string lKey = (pExtras == null ? pName : pName + "+" + string.Join("+", pExtras)) + (pParts == null ? string.Empty : "@" + pParts);
			if (!s_widgets.TryGetValue(lKey, out lPrefab))
			{
				GameObject lObject = new GameObject(pName);
				lObject.SetActive(false);
				Resources.Register("Prefabs/UserInterface/Widgets/" + lKey, lObject);
				lPrefab = (UIWidgetPrefab)AddPart(lObject, lType);
				AddExtras(lObject, pExtras);
				s_widgets[lKey] = lPrefab;
				Fill(lPrefab, pParts);
				// The components that it requires (a button's sound) get their parts too.
				foreach (MonoBehaviour lRequired in lObject.GetComponents<MonoBehaviour>().Where(c => c != lPrefab))
				{
					Fill(lRequired);
				}
				// A button's prefab is an active asset, as the engine's are: its copy, made at the root,
				// wakes at once, even when it then goes into a hidden tab.
				if (lPrefab is UIButton)
				{
					lObject.SetActive(true);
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
			Component lPart = pObject.AddComponent(pType);
			if (lPart is Animation lAnimation)
			{
				// The prefab's animation holds its clip: blank art.
				lAnimation.clip = new AnimationClip { name = pObject.name };
			}
			return lPart;
		}

		private static bool IsPart(Type pType)
		{
			return pType == typeof(GameObject) || typeof(Component).IsAssignableFrom(pType);
		}
	}
}
