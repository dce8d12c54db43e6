/*
 * Manages the lifetime, layering and back-navigation of UI views on a canvas. Show overloads load
 * a view through the factory, register it under its asset name and push it onto the stack for its
 * layer, then parent it and call its Show. Dialogs, popups and overlays also push their layer onto
 * a shared type stack, whose top tells Escape handling and top-view lookups which per-layer stack
 * holds the frontmost view. Closing pops these stacks again, re-shows the dialog underneath and
 * fires the close callbacks. Awake must build the layer transforms before any view is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using ElroRia.SimpleLogger;
using SourcesCore.BaseUISystem.Source.ElroRia.RockyCore.UserInterface.Popovers;
using ElroRia.RockyCore.UserInterface.Helpers;
using ElroRia.RockyCore.UserInterfaces.Enums;
using ElroRia.RockyCore.UserInterfaces.Factories;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Panels.Home;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.SpecialOffers;

namespace ElroRia.RockyCore.UserInterface.Components
{
	public class UIManager : MonoBehaviour
	{
		public const string UI_ROOT_NAME = "UIRoot";

		private const float scrollSensitivity = 70f;

		/// <summary>
		/// Every live instance per asset name, in creation order, so the last entry is the newest;
		/// lookups and Close act on that last one.
		/// </summary>
		private readonly Dictionary<string, List<AViewController>> _uiAssetDict = new Dictionary<string, List<AViewController>>();

		/// <summary>
		/// Order in which dialogs, popups and overlays were opened across layers; popovers are
		/// never pushed here, so its count excludes them.
		/// </summary>
		private readonly Stack<ELayerName> _typeStack = new Stack<ELayerName>();

		private readonly Stack<AViewController> _dialogStack = new Stack<AViewController>();

		private readonly Stack<AViewController> _popupStack = new Stack<AViewController>();

		private readonly Stack<AViewController> _overlayStack = new Stack<AViewController>();

		private readonly Stack<AViewController> _popoverStack = new Stack<AViewController>();

		[SerializeField]
		private RectTransform _layersParent;

		[SerializeField]
		private Button _popoverCloseButton;

        /// <summary>
        /// Public field with no other use in this class.
        /// </summary>
        public UIRenderTargetCamera RenderCameraComponent;

        private Camera _uiCamera;

		private UIFactory uiFactory;

		private IDictionary<ELayerName, RectTransform> _layersDict;

		private CanvasScaler _canvasScaler;

		private Vector2 _canvasSize;

		public Vector2 ReferenceResolution { get; private set; }

		public Camera UICamera
		{
			get
			{
				return _uiCamera;
			}
		}

		public Action OnCloseAllViews;

		public Action<AViewController> OnCloseView;

		public Action<AViewController> OnOpenView;

		public int DialogsAndPoupsCount
		{
			get
			{
				return _typeStack.Count;
			}
		}

		public float ReferencePixelsPerUnit
		{
			get
			{
				return _canvasScaler.referencePixelsPerUnit;
			}
		}

		public Vector2 CanvasSize
		{
			get
			{
				return _canvasSize;
			}
		}

		public Action OnCanvasSizeChanged;

		/// <summary>
		/// Order matters: FindOrCreateLayers fills _layersDict, which every Show path and
		/// GetLayerTransform index into.
		/// </summary>
		private void Awake()
		{
			_canvasScaler = GetComponentInChildren<CanvasScaler>();
			ReferenceResolution = _canvasScaler.referenceResolution;
			uiFactory = new UIFactory();
			_uiCamera = GetComponentInChildren<Camera>();
			FindOrCreateLayers();
		}

		/// <summary>
		/// Starts with the popover close button hidden, since no popover exists yet.
		/// </summary>
		protected virtual void Start()
		{
			ResolutionHelper.OnResolutionChanged += OnResolutionChanged;
			Canvas componentInChildren = GetComponentInChildren<Canvas>();
			_canvasSize = componentInChildren.transform.rectTransform().sizeDelta;
			_popoverCloseButton.onClick.AddListener(CloseAllPopovers);
			SetPopoverButtonState(false);
		}

		/// <summary>
		/// Re-reads the size from the child named "Canvas" rather than the canvas found in Start,
		/// then tells listeners.
		/// </summary>
		private void OnResolutionChanged(AspectRatio ratio)
		{
			RectTransform rectTransform = (RectTransform)transform.FindChild("Canvas");
			_canvasSize = rectTransform.sizeDelta;
			if (OnCanvasSizeChanged != null)
			{
				OnCanvasSizeChanged();
			}
		}

		public AViewController GetUIView(UIAssetDescriptionVO uiAssetVO)
		{
			if (_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				List<AViewController> list = _uiAssetDict[uiAssetVO.name];
				if (list.Count > 0)
				{
					AViewController aViewController = list[list.Count - 1];
					return aViewController;
				}
			}
			return null;
		}

		/// <summary>
		/// Same newest-instance lookup as above, returning that object's component of type T, or
		/// null when nothing is registered under the name.
		/// </summary>
		public T GetUIView<T>(UIAssetDescriptionVO uiAssetVO) where T : AViewController
		{
			if (_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				List<AViewController> list = _uiAssetDict[uiAssetVO.name];
				if (list.Count > 0)
				{
					AViewController aViewController = list[list.Count - 1];
					return aViewController.GetComponent<T>();
				}
			}
			return (T)null;
		}

		/// <summary>
		/// Uses the layer on top of the type stack to pick the per-layer stack; popovers are not
		/// covered because they never reach the type stack.
		/// </summary>
		public AViewController GetTopView()
		{
			if (_typeStack.Count > 0)
			{
				ELayerName eLayerName = _typeStack.Peek();
				switch (eLayerName)
				{
				case ELayerName.Popups:
					if (_popupStack.Count > 0)
					{
						return _popupStack.Peek();
					}
					break;
				case ELayerName.Dialogs:
					if (_dialogStack.Count > 0)
					{
						return _dialogStack.Peek();
					}
					break;
				case ELayerName.Overlay:
					if (_overlayStack.Count > 0)
					{
						return _overlayStack.Peek();
					}
					break;
				}
			}
			return null;
		}

		/// <summary>
		/// Creation already registers and stacks the view, so by the time it is parented and shown
		/// it counts as open.
		/// </summary>
		public AViewController Show(UIAssetDescriptionVO uiAssetVO, RectTransform parentView = null)
		{
			AViewController aViewController = CreateUIView(uiAssetVO);
			ShowUIView(aViewController, uiAssetVO.layer, parentView);
			return aViewController;
		}

		public T Show<T>(UIAssetDescriptionVO uiAssetVO, RectTransform parentView = null) where T : AViewController
		{
			AViewController aViewController = CreateUIView(uiAssetVO);
			ShowUIView(aViewController, uiAssetVO.layer, parentView);
			return aViewController as T;
		}

		/// <summary>
		/// Parents under the layer transform unless a parent view is given; worldPositionStays
		/// false keeps the prefab's local layout.
		/// </summary>
		private void ShowUIView(AViewController uiView, ELayerName layer, RectTransform parentView)
		{
			uiView.transform.SetParent(_layersDict[layer], false);
			if (parentView == null)
			{
				uiView.transform.SetParent(_layersDict[layer], false);
			}
			else
			{
				uiView.transform.SetParent(parentView, false);
			}
			uiView.Show();
			if (OnOpenView != null)
			{
				OnOpenView(uiView);
			}
		}

		/// <summary>
		/// The factory result is tagged with its layer and description before stacking, because
		/// OnViewClosed and ForceDestroyAllDialogsAndPopups read Layer later.
		/// </summary>
		private AViewController CreateUIView(UIAssetDescriptionVO uiAssetVO)
		{
			AViewController ui = uiFactory.LoadUIAsset(uiAssetVO);
			ui.Layer = uiAssetVO.layer;
			ui.AssetDescription = uiAssetVO;
			if (!_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				_uiAssetDict.Add(uiAssetVO.name, new List<AViewController>());
			}
			_uiAssetDict[uiAssetVO.name].Add(ui);
			StackView(ui, uiAssetVO.layer);
			return ui;
		}

		/// <summary>
		/// Properties are applied after parenting and before Show, so the view can use them when it
		/// becomes visible.
		/// </summary>
		public AViewController Show(UIAssetDescriptionVO uiAssetVO, IViewPropertiesVO assetPropertiesVO, RectTransform parentView = null)
		{
			AViewController aViewController = CreateUIView(uiAssetVO);
			if (parentView == null)
			{
				aViewController.transform.SetParent(_layersDict[uiAssetVO.layer], false);
			}
			else
			{
				aViewController.transform.SetParent(parentView, false);
			}
			if (assetPropertiesVO != null)
			{
				IViewController component = aViewController.GetComponent<IViewController>();
				if (component != null)
				{
					component.SetProperties(assetPropertiesVO);
				}
			}
			aViewController.Show();
			if (OnOpenView != null)
			{
				OnOpenView(aViewController);
			}
			return aViewController;
		}

		/// <summary>
		/// The cast runs after CreateUIView, so when it fails the instance is already registered
		/// and stacked when the exception is thrown.
		/// </summary>
		public T Show<T, P>(UIAssetDescriptionVO uiAssetVO, P assetPropertiesVO, RectTransform parentView = null) where T : AViewController<P> where P : IViewPropertiesVO
		{
			AViewController aViewController = CreateUIView(uiAssetVO);
			T val = aViewController as T;
			if (val == null)
			{
				throw new Exception("AViewController called: " + aViewController.name + " does not have component of type: " + typeof(T));
			}
			if (parentView == null)
			{
				val.transform.SetParent(_layersDict[uiAssetVO.layer], false);
			}
			else
			{
				val.transform.SetParent(parentView, false);
			}
			if (assetPropertiesVO != null)
			{
				IViewController component = val.GetComponent<IViewController>();
				if (component != null)
				{
					component.SetProperties(assetPropertiesVO);
				}
			}
			val.Show();
			if (OnOpenView != null)
			{
				OnOpenView(val);
			}
			return val;
		}

		/// <summary>
		/// The shown view is cast with as, so a prefab that is not a Popover reaches PreparePopover
		/// as null.
		/// </summary>
		public Popover ShowPopover(UIAssetDescriptionVO uiAssetVO, Vector3 worldPosition, RectTransform bounds = null, float spacing = 30f)
		{
			Popover uiPopover = Show(uiAssetVO) as Popover;
			PreparePopover(uiPopover, worldPosition, bounds, spacing);
			return uiPopover;
		}

		public Popover ShowPopover(UIAssetDescriptionVO uiAssetVO, IViewPropertiesVO assetPropertiesVO, Vector3 worldPosition, RectTransform bounds = null, float spacing = 30f)
		{
			Popover uiPopover = Show(uiAssetVO, assetPropertiesVO) as Popover;
			PreparePopover(uiPopover, worldPosition, bounds, spacing);
			return uiPopover;
		}

		public T ShowPopover<T>(UIAssetDescriptionVO uiAssetVO, Vector3 worldPosition, RectTransform bounds = null, float spacing = 30f) where T : Popover
		{
			T val = Show<T>(uiAssetVO);
			PreparePopover(val, worldPosition, bounds, spacing);
			return val;
		}

		public T ShowPopover<T, P>(UIAssetDescriptionVO uiAssetVO, P assetPropertiesVO, Vector3 worldPosition, RectTransform bounds = null, float spacing = 30f) where T : AViewController<P> where P : IViewPropertiesVO
		{
			T val = Show<T, P>(uiAssetVO, assetPropertiesVO);
			PreparePopover(val as Popover, worldPosition, bounds, spacing);
			return val;
		}

		/// <summary>
		/// Gives the popover its anchor, bounds, spacing and this manager, places it inside the
		/// bounds, then shows the shared close button.
		/// </summary>
		private void PreparePopover(Popover uiPopover, Vector3 worldPosition, RectTransform bounds, float spacing)
		{
			uiPopover.SetPositionData(worldPosition, bounds, spacing, this);
			uiPopover.PositionWithinBounds();
			SetPopoverButtonState(true);
		}

		/// <summary>
		/// When active, the button is moved to the last sibling so it is drawn above the other
		/// children of its parent.
		/// </summary>
		private void SetPopoverButtonState(bool isActive)
		{
			_popoverCloseButton.gameObject.SetActive(isActive);
			if (isActive)
			{
				_popoverCloseButton.transform.SetAsLastSibling();
			}
		}

		/// <summary>
		/// Picks names by the layer of their first instance, destroys every instance under those
		/// names and empties their lists but keeps the keys. The popover stack is left as it is,
		/// and OnCloseView is not raised for each view, only OnCloseAllViews at the end.
		/// </summary>
		public void ForceDestroyAllDialogsAndPopups()
		{
			List<string> list = new List<string>();
			foreach (KeyValuePair<string, List<AViewController>> item in _uiAssetDict)
			{
				List<AViewController> value = item.Value;
				if (value.Count > 0)
				{
					AViewController aViewController = value[0];
					if (aViewController.Layer == ELayerName.Dialogs || aViewController.Layer == ELayerName.Popups || aViewController.Layer == ELayerName.Overlay)
					{
						list.Add(item.Key);
					}
				}
			}
			for (int i = 0; i < list.Count; i++)
			{
				string key = list[i];
				List<AViewController> list2 = _uiAssetDict[key];
				for (int j = 0; j < list2.Count; j++)
				{
					AViewController aViewController2 = list2[j];
					UnityEngine.Object.Destroy(aViewController2.gameObject);
				}
				_uiAssetDict[key].Clear();
			}
			_dialogStack.Clear();
			_popupStack.Clear();
			_overlayStack.Clear();
			_typeStack.Clear();
			if (OnCloseAllViews != null)
			{
				OnCloseAllViews();
			}
		}

		/// <summary>
		/// Each pass either closes the frontmost view or drops a type entry whose layer stack is
		/// empty or has a null on top.
		/// </summary>
		public void SequencialyAllDialogsAndPopups()
		{
			while (_typeStack.Count > 0)
			{
				TryToRemoveTopView();
			}
		}

		/// <summary>
		/// Closes by asset name, which means the newest instance with that name, not necessarily
		/// the one passed in.
		/// </summary>
		public void Close(AViewController view)
		{
			Close(view.AssetDescription);
		}

		/// <summary>
		/// Closes only the topmost popover; the close button hides once OnViewClosed empties the
		/// popover stack.
		/// </summary>
		public void CloseAllPopovers()
		{
			if (_popoverStack.Count > 0)
			{
				Close(_popoverStack.Peek());
			}
		}

		/// <summary>
		/// Stack bookkeeping runs before the truthiness check, so a view whose object is already
		/// destroyed is still popped from its layer stack and removed from the list.
		/// </summary>
		public void Close(UIAssetDescriptionVO uiAssetVO)
		{
			if (_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				List<AViewController> list = _uiAssetDict[uiAssetVO.name];
				if (list.Count > 0)
				{
					AViewController aViewController = list[list.Count - 1];
					OnViewClosed(aViewController);
					// The Unity bool conversion is false for a destroyed object, which skips the
					// callback and the second Destroy.
					if ((bool)aViewController)
					{
						if (OnCloseView != null)
						{
							OnCloseView(aViewController);
						}
						UnityEngine.Object.Destroy(aViewController.gameObject);
					}
					list.RemoveAt(list.Count - 1);
				}
			}
		}

		/// <summary>
		/// Returns true only when a view's own Close was called. Stale entries (empty layer stack
		/// or null on top) are popped and false is returned, so the next call moves on to the entry
		/// below.
		/// </summary>
		public bool TryToRemoveTopView()
		{
			if (_typeStack.Count > 0)
			{
				ELayerName eLayerName = _typeStack.Peek();
				switch (eLayerName)
				{
				case ELayerName.Popups:
					if (_popupStack.Count == 0)
					{
						_typeStack.Pop();
						return false;
					}
					if (_popupStack.Peek() == null)
					{
						_popupStack.Pop();
						_typeStack.Pop();
						return false;
					}
					_popupStack.Peek().Close();
					return true;
				case ELayerName.Dialogs:
					if (_dialogStack.Count == 0)
					{
						_typeStack.Pop();
						return false;
					}
					if (_dialogStack.Peek() == null)
					{
						_dialogStack.Pop();
						_typeStack.Pop();
						return false;
					}
					_dialogStack.Peek().Close();
					return true;
				case ELayerName.Overlay:
					if (_overlayStack.Count == 0)
					{
						_typeStack.Pop();
						return false;
					}
					if (_overlayStack.Peek() == null)
					{
						_overlayStack.Pop();
						_typeStack.Pop();
						return false;
					}
					_overlayStack.Peek().Close();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the newest entry for the layer and keeps the rest in order. Top to bottom
		/// [Popups, Dialogs, Popups] with Dialogs: Popups goes to temp, Dialogs breaks the loop,
		/// Popups is pushed back, leaving [Popups, Popups]. If there is no match, the whole stack
		/// passes through temp and comes back unchanged.
		/// </summary>
		private void RemoveTypeEntry(ELayerName layer)
		{
			Stack<ELayerName> temp = new Stack<ELayerName>();
			while (_typeStack.Count > 0)
			{
				ELayerName top = _typeStack.Pop();
				if (top == layer)
				{
					break;
				}
				temp.Push(top);
			}
			while (temp.Count > 0)
			{
				_typeStack.Push(temp.Pop());
			}
		}

		/// <summary>
		/// Pops the top of the view's layer stack and its type entry; the popovers branch only
		/// updates the close button, since popovers have no type entry.
		/// </summary>
		private void OnViewClosed(AViewController uiView)
		{
			switch (uiView.Layer)
			{
			case ELayerName.Popups:
				_popupStack.Pop();
				RemoveTypeEntry(ELayerName.Popups);
				break;
			case ELayerName.Overlay:
				_overlayStack.Pop();
				RemoveTypeEntry(ELayerName.Overlay);
				break;
			case ELayerName.Dialogs:
				_dialogStack.Pop();
				RemoveTypeEntry(ELayerName.Dialogs);
				// This undoes the Disable in StackView: the dialog underneath is shown again and
				// reported as opened.
				if (_typeStack.Count > 0 && _dialogStack.Count > 0)
				{
					AViewController aViewController = _dialogStack.Peek();
					aViewController.Show();
					if (OnOpenView != null)
					{
						OnOpenView(aViewController);
					}
				}
				break;
			case ELayerName.Popovers:
				_popoverStack.Pop();
				if (_popoverStack.Count == 0)
				{
					SetPopoverButtonState(false);
				}
				break;
			}
			// Runs on every close, including a popover close, whenever no dialog, popup or overlay
			// remains.
			if (DialogsAndPoupsCount == 0 && OnCloseAllViews != null)
			{
				OnCloseAllViews();
			}
		}

		/// <summary>
		/// Only one dialog is interactive at a time: the previous top dialog is disabled before the
		/// new one is pushed.
		/// </summary>
		private void StackView(AViewController uiView, ELayerName layer)
		{
			if (layer == ELayerName.Dialogs)
			{
				if (_dialogStack.Count > 0)
				{
					AViewController aViewController = _dialogStack.Peek();
					aViewController.Disable();
				}
				_typeStack.Push(ELayerName.Dialogs);
				_dialogStack.Push(uiView);
			}
			else if (layer == ELayerName.Popups)
			{
				_typeStack.Push(ELayerName.Popups);
				_popupStack.Push(uiView);
			}
			else if (layer == ELayerName.Overlay)
			{
				_typeStack.Push(ELayerName.Overlay);
				_overlayStack.Push(uiView);
			}
			else if (layer == ELayerName.Popovers)
			{
				_popoverStack.Push(uiView);
			}
			// The true argument also reaches inactive ScrollRects, so hidden tabs get the same
			// sensitivity as the constant above.
			ScrollRect[] componentsInChildren = uiView.GetComponentsInChildren<ScrollRect>(true);
			foreach (ScrollRect scrollRect in componentsInChildren)
			{
				scrollRect.scrollSensitivity = 70f;
			}
		}

		protected void Update()
		{
			// Escape goes to OnBackClick of the frontmost view. With nothing on the type stack and
			// the active scene named "Home", a quit confirmation is shown instead.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (_typeStack.Count > 0)
				{
					ELayerName eLayerName = _typeStack.Peek();
					switch (eLayerName)
					{
					case ELayerName.Popups:
						if (_popupStack.Peek() != null)
						{
							_popupStack.Peek().OnBackClick();
						}
						break;
					case ELayerName.Dialogs:
						if (_dialogStack.Peek() != null)
						{
							_dialogStack.Peek().OnBackClick();
						}
						break;
					case ELayerName.Popovers:
						if (_popoverStack.Peek() != null)
						{
							_popoverStack.Peek().OnBackClick();
						}
						break;
					case ELayerName.Overlay:
						if (_overlayStack.Peek() != null)
						{
							_overlayStack.Peek().OnBackClick();
						}
						break;
					}
				}
				else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "Home")
				{
					HandleQuit();
				}
			}
		}

		private void HandleQuit()
		{
			// Yes quits the application; the empty delegate lets No close the popup with no other
			// effect.
			Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(string.Empty, Core.Localization.Localize.Text("dialog_endgame_message"), QuitGame, delegate
			{
			}, Core.Localization.Localize.Text("general_yes_button"), Core.Localization.Localize.Text("general_no_button")));
		}

		private void QuitGame()
		{
			Application.Quit();
		}

		public RectTransform GetLayerTransform(ELayerName pLayer)
		{
			return _layersDict[pLayer];
		}

		/// <summary>
		/// One RectTransform per enum value, found by its name under _layersParent (by default the
		/// child "Canvas"), or else created and stretched to fill it.
		/// </summary>
		private void FindOrCreateLayers()
		{
			_layersDict = new Dictionary<ELayerName, RectTransform>();
			if (_layersParent == null)
			{
				_layersParent = transform.FindChild("Canvas").GetComponent<RectTransform>();
			}
			ELayerName[] array = (ELayerName[])Enum.GetValues(typeof(ELayerName));
			foreach (ELayerName eLayerName in array)
			{
				Transform transform = _layersParent.FindChild(eLayerName.ToString());
				if ((bool)transform)
				{
					_layersDict[eLayerName] = transform.GetComponent<RectTransform>();
					continue;
				}
				GameObject gameObject = new GameObject(eLayerName.ToString(), typeof(RectTransform));
				RectTransform component = gameObject.GetComponent<RectTransform>();
				component.SetParent(_layersParent);
				UIHelper.StretchRectTransform(component);
				_layersDict[eLayerName] = component;
			}
			SetLayerToEnumOrder();
		}

		/// <summary>
		/// Moving each layer to the end in enum order sorts the siblings by enum order, so layers
		/// with later values draw on top.
		/// </summary>
		private void SetLayerToEnumOrder()
		{
			ELayerName[] array = (ELayerName[])Enum.GetValues(typeof(ELayerName));
			foreach (ELayerName key in array)
			{
				Transform transform = _layersDict[key];
				transform.SetAsLastSibling();
			}
		}

		/// <summary>
		/// True if any instance under the name reports visible, not only the newest.
		/// </summary>
		public bool IsVisible(UIAssetDescriptionVO uiAssetVO)
		{
			if (_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				List<AViewController> list = _uiAssetDict[uiAssetVO.name];
				for (int i = 0; i < list.Count; i++)
				{
					AViewController aViewController = list[i];
					if (aViewController.IsVisible)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Scans every registered instance; this toggles the GameObject only and leaves the stacks
		/// alone.
		/// </summary>
		public void SetAllActiveByLayer(bool active, ELayerName layer)
		{
			foreach (KeyValuePair<string, List<AViewController>> item in _uiAssetDict)
			{
				List<AViewController> value = item.Value;
				for (int i = 0; i < value.Count; i++)
				{
					AViewController aViewController = value[i];
					if (aViewController.Layer == layer)
					{
						aViewController.gameObject.SetActive(active);
					}
				}
			}
		}

		public void SetTopViewActive(bool active, UIAssetDescriptionVO uiAssetVO)
		{
			if (_uiAssetDict.ContainsKey(uiAssetVO.name))
			{
				List<AViewController> list = _uiAssetDict[uiAssetVO.name];
				if (list.Count > 0)
				{
					AViewController aViewController = list[list.Count - 1];
					aViewController.gameObject.SetActive(active);
				}
			}
		}

		/// <summary>
		/// Unsubscribes from the static event so it no longer calls into a destroyed manager.
		/// </summary>
		protected void OnDestroy()
		{
			ResolutionHelper.OnResolutionChanged -= OnResolutionChanged;
			CleanUp();
		}

		/// <summary>
		/// Destroys every tracked instance on all layers and clears every stack, popovers included,
		/// without raising any callbacks.
		/// </summary>
		public void CleanUp()
		{
			foreach (KeyValuePair<string, List<AViewController>> item in _uiAssetDict)
			{
				List<AViewController> value = item.Value;
				for (int i = 0; i < value.Count; i++)
				{
					AViewController aViewController = value[i];
					UnityEngine.Object.Destroy(aViewController.gameObject);
				}
				value.Clear();
			}
			_dialogStack.Clear();
			_popupStack.Clear();
			_popoverStack.Clear();
			_overlayStack.Clear();
			_typeStack.Clear();
		}

		/// <summary>
		/// The icon is not registered in the name lookup or any stack, so Close and CleanUp never
		/// see it; it must be removed with RemoveOfferIcon. A null load is logged and returns null,
		/// while a non-null asset of another type makes the explicit cast throw.
		/// </summary>
		public AViewController ShowOfferIcon(UIAssetDescriptionVO uiAssetVO, IViewPropertiesVO propertiesVO, RectTransform pParent)
		{
			AViewController<SpecialOfferIconVO> aViewController = (AViewController<SpecialOfferIconVO>)uiFactory.LoadUIAsset<AViewController>(uiAssetVO);
			if (aViewController == null)
			{
				LoggerUtil.LogError(LoggerTags.UIManager, "Can't show the ui element with properties with type: " + uiAssetVO.name);
				return null;
			}
			aViewController.rectTransform().SetParent(pParent, false);
			aViewController.SetProperties(propertiesVO);
			return aViewController;
		}

		public void RemoveOfferIcon(AViewController icon)
		{
			UnityEngine.Object.Destroy(icon.gameObject);
		}

		/// <summary>
		/// Goes through the newest instance of the status bar panel, so that panel must already be
		/// shown.
		/// </summary>
		public void ShowCurrencies(List<int> currencyIds)
		{
			((MainStatusBarPanel)GetUIView<MainStatusBarPanel>(UiElementNames.MAIN_STATUS_BAR_PANEL_OLD_STYLE)).ShowCurrencies(currencyIds);
		}
	}
}
