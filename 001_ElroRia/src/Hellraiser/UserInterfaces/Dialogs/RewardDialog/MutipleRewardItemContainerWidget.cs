/*
 * Drives one reward slot of the multiple reward popup: an icon anchor, an amount text, a row of
 * star objects and a star-range text. The popup calls Reset on each slot before every page, then
 * SetAmount and either SetStars or SetStarRange.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    using System.Collections.Generic;
    using TMPro;
    using UnityEngine;
    
    public class MutipleRewardItemContainerWidget : MonoBehaviour
    {
        [SerializeField]
        private Transform iconAnchor;

        [SerializeField]
        private TextMeshProUGUI amountTxtField;

        [SerializeField]
        [Header("Star Range")]
        private List<GameObject> starGameObjects;

        [SerializeField]
        private TextMeshProUGUI starRangeTxtField;

        [SerializeField]
        private GameObject starsRootGO;

        public Transform IconAnchor
        {
            get
            {
                return this.iconAnchor;
            }
        }

        public void Awake()
        {
        }

        public void SetActive(bool isActive)
        {
            this.gameObject.SetActive(isActive);
        }

        public void SetAmount(string amountText)
        {
            this.amountTxtField.text = amountText;
        }

        /// <summary>
        /// Shows the first stars objects and hides the rest; e.g. 5 objects and 3 stars leave
        /// indices 0 to 2 on. With 0 or fewer, the root is hidden and the individual objects are
        /// left as they are.
        /// </summary>
        public void SetStars(int stars)
        {
            this.starsRootGO.SetActive(stars > 0);

            if (stars > 0)
            {
                for (int i = 0; i < this.starGameObjects.Count; i++)
                {
                    this.starGameObjects[i].SetActive(i < stars);
                }
            }
        }

        /// <summary>
        /// Switches the range field on and fills it with the balancing model's localized range
        /// text.
        /// </summary>
        public void SetStarRange(KeyValuePair<int, int> starRange)
        {
            this.starRangeTxtField.gameObject.SetActive(true);
            this.starRangeTxtField.text = Hellraiser.BalancingData.Models.LootGatchaBalancingModel.LocalizeRangeWithStars(starRange);
        }

        public void Reset()
        {
            this.starsRootGO.SetActive(false);

            for (int i = 0; i < this.starGameObjects.Count; i++)
            {
                this.starGameObjects[i].SetActive(false);
            }

            // The range field is emptied but not deactivated, so once SetStarRange has run it
            // stays active with no text.
            this.starRangeTxtField.text = string.Empty;
            this.amountTxtField.text = string.Empty;
        }
    }
}
