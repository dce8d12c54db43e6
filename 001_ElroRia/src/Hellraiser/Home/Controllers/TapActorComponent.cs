/*
 * Makes a hero tappable: Init stores a callback and adds a box collider, and Unity's OnMouseDown
 * runs the callback only while no dialogs or popups are open.
 */
using System;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.UserInterface.Components;
using UnityEngine;

namespace ElroRia.Hellraiser.Home.Controllers
{
    public class TapActorComponent : MonoBehaviour
    {
        private Action onMouseDownCallback;
        private UIManager uiManager;

        public void Init(Action pOnMouseDownCallback)
        {
            onMouseDownCallback = pOnMouseDownCallback;

            // The collider spans local y from -0.25 to 2.75 (center 1.25, height 3) and is 1.05
            // wide with zero depth.
            var collider = gameObject.AddComponent<BoxCollider>();
            collider.center = new Vector3(0f, 1.25f, 0f);
            collider.size = new Vector3(1.05f, 3f, 0f);

            uiManager = Things.Get<UIManager>();
        }

        private void OnMouseDown()
        {
            // Init must run before any tap, since uiManager is set only there.
            if (uiManager.DialogsAndPoupsCount == 0 && onMouseDownCallback != null)
            {
                onMouseDownCallback();
            }
        }
    }
}
