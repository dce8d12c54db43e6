/*
 * Static helpers for placing RectTransforms. One makes a rect cover its parent. The other puts a
 * rect at a world position, then shifts it on each axis so it stays inside a parent area inset by
 * a spacing margin. The clamping works in anchoredPosition units, corrects the edges for the
 * child's pivot through GetPivotOffset, and measures the parent's center relative to the UI
 * manager's popover layer.
 */
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.Enums;
using UnityEngine;

namespace ElroRia.RockyCore.UserInterface.Helpers
{
    public class UIHelper : MonoBehaviour
    {
        #region public class
        /// <summary>
        /// Full-stretch anchors with zero sizeDelta make the rect cover its parent exactly; unit
        /// scale and zero local position drop any leftover transform.
        /// </summary>
        public static void StretchRectTransform(RectTransform rectTransform)
        {
            // The anchors come first: changing them keeps anchoredPosition, so a position set
            // under other anchors would offset the rect.
            rectTransform.anchorMin = Vector2.zero;
            rectTransform.anchorMax = Vector2.one;
            rectTransform.localScale = Vector3.one;
            rectTransform.localPosition = Vector2.zero;
            rectTransform.sizeDelta = Vector2.zero;
        }

        /// <summary>
        /// With no parent, the popover layer is the boundary and its center is taken as the origin.
        /// Each axis gets at most one correction; when the child is larger than the inset area, the
        /// left-edge check (checkerRight) and the checkerUp check win.
        /// </summary>
        public static void SetPositionWithinBoundaries(RectTransform rectTransform, Vector3 worldPosition, RectTransform parent, UIManager uiManager, float spacing = 30f)
        {
            RectTransform layerRectTransform = uiManager.GetLayerTransform(ELayerName.Popovers);

            rectTransform.position = worldPosition;
            Bounds parentBounds;
            if (parent == null)
            {
                parentBounds = new Bounds(Vector3.zero, Vector3.zero);
                parent = layerRectTransform;
            }
            else
            {
                parentBounds = RectTransformUtility.CalculateRelativeRectTransformBounds(layerRectTransform, parent);
            }

            // Edges computed as anchoredPosition plus or minus half the size are exact only for a
            // centered pivot, so this offset is subtracted from each check below.
            Vector2 temp = GetPivotOffset(rectTransform);

            float childHalfWidth = rectTransform.rect.width / 2;
            float parentHalfWidthMinusSpacing = (parent.rect.width / 2) - spacing;

            float compareRightSide = rectTransform.anchoredPosition.x + childHalfWidth;
            float compareLeftSide = rectTransform.anchoredPosition.x - childHalfWidth;

            // Example: width 100, centered pivot, parent width 1000, spacing 30, center 0 gives an
            // inset half-width of 470. At x 450 the right edge is 500, so checker is 30 and x
            // moves to 420; at x 400 checker is -20 and nothing moves.
            float checker = (compareRightSide - (parentHalfWidthMinusSpacing + parentBounds.center.x)) - temp.x;
            float checkerRight = (compareLeftSide + (parentHalfWidthMinusSpacing - parentBounds.center.x)) - temp.x;
            if (checkerRight < 0)
            {
                rectTransform.anchoredPosition = new Vector2((rectTransform.anchoredPosition.x - checkerRight), rectTransform.anchoredPosition.y);
            }
            else if (checker > 0)
            {
                rectTransform.anchoredPosition = new Vector2((rectTransform.anchoredPosition.x - checker), rectTransform.anchoredPosition.y);
            }

            //movement on the Y axis
            float childHalfHeight = rectTransform.rect.height / 2;
            float parentHalfHeightMinusSpacing = (parent.rect.height / 2) - spacing;

            float compareDownSide = rectTransform.anchoredPosition.y + childHalfHeight;
            float compareUpSide = rectTransform.anchoredPosition.y - childHalfHeight;

            float checkerDown = (compareDownSide - (parentHalfHeightMinusSpacing + parentBounds.center.y)) - temp.y;
            float checkerUp = (compareUpSide + (parentHalfHeightMinusSpacing - parentBounds.center.y)) - temp.y;

            if (checkerUp < 0)
            {
                rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, (rectTransform.anchoredPosition.y - checkerUp));
            }
            else if (checkerDown > 0)
            {
                rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, (rectTransform.anchoredPosition.y - checkerDown));
            }
        }
        #endregion

        #region private class
        /// <summary>
        /// Example: width 200 with pivot.x 0 gives x = -100; a centered pivot of 0.5 gives 0.
        /// </summary>
        static private Vector2 GetPivotOffset(RectTransform rectTransform)
        {
            Vector2 temp = new Vector2();
            temp.x = rectTransform.rect.width * (rectTransform.pivot.x - 0.5f) ;
            temp.y = rectTransform.rect.height * (rectTransform.pivot.y - 0.5f);

            return temp;
        }
        #endregion
    }
}
