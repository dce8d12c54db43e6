/*
 * Tooltip-style popup that breaks an alliance's points into eight categories, one entry each with
 * its own localization key. Show switches the popup on, fills every entry and then moves the popup
 * to the given world position. The position is corrected so the popup stays inside its parent
 * vertically. The tip is moved the opposite way so it stays at the original point.
 * CloseButtonClick hides the popup again.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.EventSystems;

using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Account.VOs;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class TyrannyPointsBreakdownWidget : Widget, IEventSystemHandler
    {
        /// <summary>
        /// The tip is offset against any vertical correction of the popup, so it stays at the
        /// requested point.
        /// </summary>
        [SerializeField] private RectTransform tipRectTransform = null;
        
        [SerializeField] private TyrannyPointsBreakdownEntry combinationBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry evolutionBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry fusionBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry overpowerBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry pveBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry pvpBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry relicBreakdownEntry = null;
        [SerializeField] private TyrannyPointsBreakdownEntry relicRankBreakdownEntry = null;

        public void Show(AlliancePointsVO pPoints, Vector3 worldPosition)
        {
            this.gameObject.SetActive(true);

            combinationBreakdownEntry.SetValues("alliance_points_breakdown_hero_combination", pPoints.CombinationPoints);
            evolutionBreakdownEntry.SetValues("alliance_points_breakdown_hero_evolution", pPoints.EvolutionPoints);
            fusionBreakdownEntry.SetValues("alliance_points_breakdown_hero_fusion", pPoints.FusionPoints);
            pveBreakdownEntry.SetValues("alliance_points_breakdown_pve", pPoints.PvePoints);
            pvpBreakdownEntry.SetValues("alliance_points_breakdown_pvp", pPoints.PvpPoints);
            relicBreakdownEntry.SetValues("alliance_points_breakdown_relic_level_up", pPoints.RelicLevelPoints);
            relicRankBreakdownEntry.SetValues("alliance_points_breakdown_relic_upgrade", pPoints.RelicRankPoints);
            overpowerBreakdownEntry.SetValues("alliance_points_breakdown_hero_transcendence", pPoints.OverpowerPoints);
            SetPositionWithinBorders(worldPosition);
        }

        private void SetPositionWithinBorders(Vector3 worldPosition)
        {
            // The tip goes back to zero first, so an offset from an earlier Show does not carry
            // over.
            tipRectTransform.anchoredPosition = Vector2.zero;
            transform.position = worldPosition;
            
            RectTransform rectTransform = transform.rectTransform();
            
            // Works in half heights in the parent's space. Example: parent 1000 gives 500, popup
            // 400 gives 200; at local y 400 the top reaches 600, so remainingY is -100.
            float sizeY = rectTransform.rect.height / 2f;
            float parentSizeY = ((RectTransform) transform.parent).rect.height / 2;
            float topOut = rectTransform.localPosition.y + sizeY;
            float topBelow = rectTransform.localPosition.y - sizeY;
            float remainingY = parentSizeY - topOut;
            float belowY = parentSizeY + topBelow;
            // In that example the popup moves down by 100 and the tip moves up by 100. Overflow at
            // the top is checked first, so if both edges overflow, only the top is corrected.
            if(remainingY < 0)
            {
                rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y + remainingY);
                tipRectTransform.anchoredPosition = new Vector2(tipRectTransform.anchoredPosition.x, -remainingY);
            }
            else if (belowY < 0)
            {
                // Example: at local y -400 the bottom reaches -600 and belowY is -100, so the
                // popup moves up by 100 and the tip is set to -100.
                rectTransform.anchoredPosition = new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y - belowY);
                tipRectTransform.anchoredPosition = new Vector2(tipRectTransform.anchoredPosition.x, belowY);
            }
            
            // After the vertical correction, a fixed shift of 675 units to the left is applied to
            // the anchored position.
            transform.rectTransform().anchoredPosition -= new Vector2(675, 0);
        }

        public void CloseButtonClick()
        {
            this.gameObject.SetActive(false);
        }
    }
}
