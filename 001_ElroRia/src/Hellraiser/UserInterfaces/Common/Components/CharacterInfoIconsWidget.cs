/*
 * Shows up to three small icons for an actor: rank, family and class. Init sets which icons are
 * wanted, and the ClassInformationSO lookups supply the sprites. Awake hides all three. UpdateData
 * stores the model and then applies visibility and sprites, so call Init before UpdateData or the
 * flags stay false and every icon stays hidden. The parameterless UpdateData reapplies the model
 * stored last.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class CharacterInfoIconsWidget : Widget
    {
        [SerializeField]
        protected Image rankIconImage;

        [SerializeField]
        protected Image familyIconImage;

        [SerializeField]
        protected Image classIconImage;

        [SerializeField]
        protected ClassInformationSO classInformation;

        private ActorDataModel actorDataModel;

        private bool showRank = false;

        private bool showFamily = false;

        private bool showClass = false;

        /// <summary>
        /// Starts with every icon hidden, so nothing shows until UpdateData receives a non-null
        /// model.
        /// </summary>
        protected void Awake()
        {
            rankIconImage.gameObject.SetActive(value: false);
            familyIconImage.gameObject.SetActive(value: false);
            classIconImage.gameObject.SetActive(value: false);
        }

        /// <summary>
        /// Only stores the flags and does not redraw; call UpdateData afterwards for them to take
        /// effect.
        /// </summary>
        public void Init(bool pShowRank, bool pShowFamily, bool pShowClass)
        {
            showRank = pShowRank;
            showFamily = pShowFamily;
            showClass = pShowClass;
        }

        public void UpdateData()
        {
            UpdateData(actorDataModel);
        }

        public void UpdateData(ActorDataModel pActorDataModel)
        {
            actorDataModel = pActorDataModel;
            // A null model is stored but leaves the icons exactly as they were, with no hiding.
            if (actorDataModel == null)
            {
                return;
            }
            rankIconImage.gameObject.SetActive(showRank);
            familyIconImage.gameObject.SetActive(showFamily);
            classIconImage.gameObject.SetActive(showClass);
            if (showClass)
            {
                classIconImage.sprite = classInformation.GetClassIcon(actorDataModel.ClassType);
            }
            // Elementals never show family or rank, whatever the flags say, but the class icon set
            // above stays.
            if (actorDataModel.FactionType == EFactionType.Elementals)
            {
                familyIconImage.gameObject.SetActive(value: false);
                rankIconImage.gameObject.SetActive(value: false);
                return;
            }
            if (showFamily)
            {
                familyIconImage.gameObject.SetActive(value: true);
                familyIconImage.sprite = classInformation.GetFamilyIcon(actorDataModel.FactionType);
            }
            if (!showRank)
            {
                return;
            }
            // A tier of 0 or below hides the rank icon even when showRank is true.
            if (actorDataModel.RankTierID > 0)
            {
                rankIconImage.gameObject.SetActive(value: true);
                Sprite sprite = (rankIconImage.sprite = classInformation.GetRankIcon(actorDataModel.RankTierID));
                RectTransform component = rankIconImage.GetComponent<RectTransform>();
                // Keeps the current width and derives the height from the sprite's aspect ratio,
                // e.g. width 40 with a 64x32 sprite gives height 40 * 32 / 64 = 20.
                component.sizeDelta = new Vector2(component.sizeDelta.x, component.sizeDelta.x * sprite.rect.height / sprite.rect.width);
            }
            else
            {
                rankIconImage.gameObject.SetActive(value: false);
            }
        }
    }
}
