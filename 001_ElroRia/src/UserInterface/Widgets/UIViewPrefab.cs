/*
 * Base view that builds nested widget prefabs into their containers on Awake and offers lookups
 * over them. Awake starts InstantiateWidgets with an empty ancestor chain. Each holder's
 * Instantate calls the created widget's own InstantiateWidgets, so the chain grows by one holder
 * per level. IsSafeToInstantiate checks that chain to stop a prefab from nesting inside itself. In
 * play mode, instances are indexed by container name for the name getters; the type getters walk
 * WidgetHolders.
 */
namespace ElroRia.UserInterface.Widgets
{
    using System.Collections.Generic;

    using ElroRia.SimpleLogger;

    using strange.extensions.mediation.impl;

    using UnityEngine;

    public abstract class UIViewPrefab : View
    {
        /// <summary>
        /// Play-mode map from container name to widget. Only the first widget seen under a given
        /// name is stored.
        /// </summary>
        private readonly Dictionary<string, Widget> _widgetInstances = new Dictionary<string, Widget>();

        private readonly Dictionary<string, UIButton> _buttonInstances = new Dictionary<string, UIButton>();

        [HideInInspector]
        public List<WidgetHolder> WidgetHolders = new List<WidgetHolder>();

        [HideInInspector]
        public List<ButtonWidgetHolder> ButtonWidgetHolders = new List<ButtonWidgetHolder>();

        protected override void Awake()
        {
            base.Awake();
            // The empty list marks this view as the root, so no ancestor prefab is checked at the
            // top level.
            this.InstantiateWidgets(new List<WidgetHolder>());
        }

        public void InstantiateWidgets(List<WidgetHolder> parentWidgetHolders)
        {
            for (int i = 0; i < this.WidgetHolders.Count; i++)
            {
                WidgetHolder widgetHolder = this.WidgetHolders[i];
                if (this.IsSafeToInstantiate(parentWidgetHolders, widgetHolder))
                {
                    // Each holder gets its own copy of the chain with itself appended, so sibling
                    // holders never see each other as ancestors. For example, root holders A and B
                    // pass chains [A] and [B].
                    List<WidgetHolder> newParentWidgetHolders = new List<WidgetHolder>(parentWidgetHolders);
                    newParentWidgetHolders.Add(widgetHolder);
                    widgetHolder.Instantate(new List<WidgetHolder>(newParentWidgetHolders));

                    if (Application.isPlaying)
                    {
                        Widget widget = widgetHolder.WidgetInstance.GetComponent<Widget>();
                        // If this container name is already registered, the first widget stays in
                        // the map. The new instance still exists in the scene but can't be found
                        // by name.
                        if (this._widgetInstances.ContainsKey(widgetHolder.Container.name))
                        {
                            continue;
                        }

                        this._widgetInstances.Add(widgetHolder.Container.name, widget);
                    }
                }
            }

            // Button holders go through the same chain check and instantiation, but are stored in
            // the button map.
            for (int i = 0; i < this.ButtonWidgetHolders.Count; i++)
            {
                ButtonWidgetHolder buttonWidgetHolder = this.ButtonWidgetHolders[i];
                if (this.IsSafeToInstantiate(parentWidgetHolders, buttonWidgetHolder))
                {
                    List<WidgetHolder> newParentWidgetHolders = new List<WidgetHolder>(parentWidgetHolders);
                    newParentWidgetHolders.Add(buttonWidgetHolder);
                    buttonWidgetHolder.Instantate(new List<WidgetHolder>(newParentWidgetHolders));

                    if (Application.isPlaying)
                    {
                        UIButton button = buttonWidgetHolder.WidgetInstance.GetComponent<UIButton>();
                        if (this._buttonInstances.ContainsKey(buttonWidgetHolder.Container.name))
                        {
                            continue;
                        }

                        this._buttonInstances.Add(buttonWidgetHolder.Container.name, button);
                    }
                }
            }
        }

        public bool IsSafeToInstantiate(List<WidgetHolder> parentWidgetHolders, WidgetHolder widgetHolder)
        {
            // Prefabs are compared by name, not by reference, so a different prefab with the same
            // name is also refused. With chain [A, B], a holder of a prefab named A logs an error
            // and returns false. An empty chain returns true.
            for (int i = 0; i < parentWidgetHolders.Count; i++)
            {
                WidgetHolder parentHolder = parentWidgetHolders[i];
                if (widgetHolder.WidgetPrefab == null)
                {
                    LoggerUtil.LogError(LoggerTags.Widget, "You are trying to ");
                }

                if (parentHolder.WidgetPrefab.name == widgetHolder.WidgetPrefab.name)
                {
                    Debug.LogError("You are trying to instantiate one prefab inside the same prefab, this causes infinite loops!", parentHolder.WidgetInstance);
                    return false;
                }
            }

            return true;
        }

        public UIButton GetButtonByContainerName(string containerName)
        {
            // An unknown container name returns null here instead of throwing.
            if (!this._buttonInstances.ContainsKey(containerName))
            {
                return null;
            }

            return this._buttonInstances[containerName];
        }

        public UIToggle GetToggleByContainerName(string containerName)
        {
            // A null lookup stays null, but a button that isn't a UIToggle makes the cast throw
            // InvalidCastException.
            return (UIToggle)this.GetButtonByContainerName(containerName);
        }

        public T GetWidgetInstance<T>()
        {
            for (int i = 0; i < this.WidgetHolders.Count; i++)
            {
                WidgetHolder widgetHolder = this.WidgetHolders[i];
                // The type must match exactly, so a holder whose widget is a subclass of T is
                // skipped, and button holders are not searched. Returns default, which is null for
                // reference types, when nothing matches.
                if (widgetHolder.widgetType == typeof(T))
                {
                    return widgetHolder.WidgetInstance.GetComponent<T>();
                }
            }

            return default(T);
        }

        public List<T> GetAllWidgetInstances<T>()
        {
            List<T> returnWidgets = new List<T>();
            for (int i = 0; i < this.WidgetHolders.Count; i++)
            {
                WidgetHolder widgetHolder = this.WidgetHolders[i];
                if (widgetHolder.widgetType == typeof(T))
                {
                    returnWidgets.Add(widgetHolder.WidgetInstance.GetComponent<T>());
                }
            }

            return returnWidgets;
        }

        public RectTransform GetContainerForWidget(Widget widget)
        {
            for (int i = 0; i < this.WidgetHolders.Count; i++)
            {
                WidgetHolder widgetHolder = this.WidgetHolders[i];
                // Only WidgetHolders are searched. Null is returned when no holder owns the
                // widget.
                if (widgetHolder.WidgetInstance == widget)
                {
                    return widgetHolder.Container;
                }
            }

            return null;
        }

        // get widget instance by name of container
        public T GetWidgetByContainerName<T>(string containerName) where T : Widget
        {
            if (!this._widgetInstances.ContainsKey(containerName))
            {
                return null;
            }
            else
            {
                // The stored widget's runtime type must equal T exactly, so asking for a base
                // class of the stored type returns null.
                if (this._widgetInstances[containerName].GetType() != typeof(T))
                {
                    return null;
                }
                else
                {
                    return this._widgetInstances[containerName] as T;
                }
            }
        }
    }
}
