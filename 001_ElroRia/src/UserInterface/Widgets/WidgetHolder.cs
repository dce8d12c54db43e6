/*
 * Pairs a widget prefab with the container it fills. Instantate replaces any earlier instance,
 * stretches the new one over the container, builds the instance's own nested widgets with the
 * ancestor chain, and then applies DisableOnStart. The button variant also sets the sound and icon
 * on the created UIButton.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ElroRia.Hellraiser.Sound.Enums;

namespace ElroRia.UserInterface.Widgets
{
    [Serializable]
    public class WidgetHolder
    {
        [SerializeField]
        public UIWidgetPrefab WidgetPrefab;
        [SerializeField]
        public RectTransform Container;
        public bool DisableOnStart;

        [SerializeField, HideInInspector]
        public UIWidgetPrefab WidgetInstance;

        public Type widgetType;

        public virtual void Instantate(List<WidgetHolder> parentWidgetHolders)
        {
            if (this.WidgetInstance != null)
            {
                // The old instance is removed at once, so rebuilding never leaves two copies.
                // Outside play mode no replacement is made: the destroyed reference then compares
                // equal to null under Unity's equality, and the setup below is skipped.
                GameObject.DestroyImmediate(this.WidgetInstance.gameObject);
            }

            if (Application.isPlaying)
            {
                this.WidgetInstance = GameObject.Instantiate(this.WidgetPrefab);
            }

            if (this.WidgetInstance != null)
            {
                // Records the concrete type, which the type-based getters in the prefab classes
                // compare against.
                this.widgetType = this.WidgetInstance.GetType();

                RectTransform myRectTransform = (RectTransform)this.WidgetInstance.transform;
                // Renaming drops the "(Clone)" suffix that Instantiate adds. The scale reset
                // undoes any scaling from reparenting, and 0..1 anchors with zero offsets make the
                // instance fill its container.
                myRectTransform.name = this.WidgetPrefab.name;

                myRectTransform.SetParent(this.Container);
                myRectTransform.localScale = Vector3.one;

                myRectTransform.anchorMax = Vector2.one;
                myRectTransform.anchorMin = Vector2.zero;
                myRectTransform.offsetMin = Vector2.zero;
                myRectTransform.offsetMax = Vector2.zero;

                this.WidgetInstance.InstantiateWidgets(parentWidgetHolders);
                // Nested widgets are built before DisableOnStart hides the instance.
                this.WidgetInstance.gameObject.SetActive(!this.DisableOnStart);
            }
        }
    }

    [Serializable]
    public class ButtonWidgetHolder : WidgetHolder
    {
        [HideInInspector]
        public Sprite IconSprite;

        [HideInInspector]
        public bool ShouldOverrideSound;

        [HideInInspector]
        public ESoundUI UISoundOverride;

        [HideInInspector]
        public Color IconSpriteColor = Color.white;

        public override void Instantate(List<WidgetHolder> parentWidgetHolders)
        {
            base.Instantate(parentWidgetHolders);
            if (this.WidgetInstance != null)
            {
                // A direct cast, so an instance that isn't a UIButton throws InvalidCastException
                // here.
                UIButton button = (UIButton)this.WidgetInstance;
                if (button != null)
                {
                    if (this.ShouldOverrideSound)
                    {
                        button.uiSound = this.UISoundOverride;
                    }

                    // The icon is applied only in play mode and only when both a sprite and a
                    // button image exist. The image is enabled before the sprite and color are
                    // set.
                    if (Application.isPlaying && this.IconSprite != null && button.image != null)
                    {
                        button.image.enabled = true;
                        button.sprite = this.IconSprite;
                        button.iconColor = this.IconSpriteColor;
                    }
                }
            }
        }
    }
}
