// Stand-in for the IoC framework's view and mediator (strange.extensions.mediation.impl). A view, when
// it wakes, registers with the context of the nearest ContextView above it; one with no ContextView
// above it (a view instantiated at the root, a scene's controller) registers with the first context
// at its Start. The context injects it and gives it its mediators. When it is destroyed its mediators
// are removed.
using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
	public class View : MonoBehaviour
	{
		private IContext _context;

		/// <summary>Registers afresh: a copy of a registered view is a new view.</summary>
		protected virtual void Awake()
		{
			_context = null;
			RegisterWithContext(false);
		}

		/// <summary>A view with no context above it, or that woke before any context existed, registers here.</summary>
		protected virtual void Start()
		{
			if (_context == null) RegisterWithContext(true);
		}

		protected virtual void OnDestroy()
		{
			if (_context != null) _context.RemoveView(this);
			_context = null;
		}

		private void RegisterWithContext(bool pFirstContext)
		{
			IContext lContext = pFirstContext ? Context.firstContext : null;
			for (Transform lParent = transform; lParent != null; lParent = lParent.parent)
			{
				ContextView lContextView = lParent.GetComponent<ContextView>();
				if (lContextView != null && lContextView.context != null)
				{
					lContext = lContextView.context;
					break;
				}
			}
			if (lContext == null) return;
			_context = lContext;
			lContext.AddView(this);
		}
	}

	public class Mediator : MonoBehaviour
	{
		/// <summary>Called once the mediator is injected, its view included.</summary>
		public virtual void OnRegister()
		{
		}

		/// <summary>Called when its view goes.</summary>
		public virtual void OnRemove()
		{
		}
	}
}
