/*
 * Animates an XP bar by tweening the fill transform's X scale, 0.5 s per step, registered in the
 * Combat tween group. While startLevel is below endLevel, each full fill raises OnLevelUp with the
 * new level, resets to empty and calls UpdateXpBar again. When no level gap remains, the bar
 * tweens to newXp / nextLvlXp and then hides. Example: levels 3 to 5 give two full fills,
 * OnLevelUp(4) and OnLevelUp(5), then one partial fill.
 */
using System;
using DG.Tweening;
using ElroRia.Hellraiser.Helpers.Utils;
using TMPro;
using UnityEngine;
using Core.Localization;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views
{
    public class XPBarView : MonoBehaviour
    {
        [SerializeField] private Transform fill;
        [SerializeField] private TextMeshPro levelTextMesh;

        /// <summary>
        /// The bar starts hidden and empty; only UpdateXpBar shows it.
        /// </summary>
        protected void Start()
        {
            levelTextMesh.text = Localize.Text("basic_experience_short");
            this.fill.localScale = new Vector3(0, 1, 1);
            this.gameObject.SetActive(false);
        }

        public void UpdateXpBar(int startLevel, int endLevel, float newXp, float nextLvlXp, Action<int> OnLevelUp)
        {
            this.gameObject.SetActive(true);
            
            float fillDuration = 0.5f;
            if (startLevel >= endLevel)
            {
                Tweener tweener = fill.DOScaleX(newXp / nextLvlXp, fillDuration).OnComplete(delegate
                {
                    this.gameObject.SetActive(false);
                });
                DOTweenHelper.Add(tweener, ETweenGroup.Combat);
            }
            else
            {
                Tweener tweener = this.fill.DOScaleX(1.0f, fillDuration).OnComplete(delegate
                {
                    startLevel++;
                    OnLevelUp(startLevel);
                    this.fill.localScale = new Vector3(0, 1, 1);
                    UpdateXpBar(startLevel, endLevel, newXp, nextLvlXp, OnLevelUp);
                });
                DOTweenHelper.Add(tweener, ETweenGroup.Combat);
            }
        }
    }
}
