/*
 * A view controller for popovers that stay inside a boundary rect. Callers store the target world
 * position, boundary, spacing and UIManager through SetPositionData. PositionWithinBounds then
 * passes them to UIHelper.SetPositionWithinBoundaries. RepositionAfterAFrame pushes the popover
 * far back on z for one frame, restores its local position, and only then clamps it.
 */
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterface.Helpers;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using ElroRia.Hellraiser.Helpers.Utils;

namespace SourcesCore.BaseUISystem.Source.ElroRia.RockyCore.UserInterface.Popovers
{
    public class Popover : AViewController
    {
        protected Vector3 worldPosition;
        protected RectTransform bounds;
        protected float spacing;
        protected UIManager UIManager;
        protected Vector3 originalPosition;

        /// <summary>
        /// Must be called before either positioning method; the UIManager given here supplies the
        /// popover layer that the clamping measures against.
        /// </summary>
        public virtual void SetPositionData(Vector3 pWorldPosition, RectTransform pBounds, float pSpacing, UIManager pUIManager)
        {
            worldPosition = pWorldPosition;
            bounds = pBounds;
            spacing = pSpacing;
            UIManager = pUIManager;
        }

        public virtual void RepositionAfterAFrame()
        {
            //We need to do this because the bounds calculation is incorrect when popover is in its animation state
            originalPosition = transform.localPosition;
            transform.localPosition = new Vector3(originalPosition.x, originalPosition.y, -10000);
            CoroutineHelper.StartCoroutine(WaitAFrame());
        }

        IEnumerator WaitAFrame()
        {
            // Yielding null resumes on the next frame.
            yield return null;

            //reset original position
            transform.localPosition = originalPosition;
            PositionWithinBounds();
        }

        public void PositionWithinBounds()
        {
            UIHelper.SetPositionWithinBoundaries(transform as RectTransform, worldPosition, bounds, UIManager, spacing);
        }
    }
}
