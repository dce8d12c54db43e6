/*
 * Draws one character entry on a collection map: portrait, class icon and color, category
 * background, stars, a "new" marker and a collect-XP button. Init binds the actor, the click
 * callback and a shared seen-character signal, and leaves the portrait hidden.
 * SetCollectionMapState then chooses which overlays, tint and material show for the entry's state
 * and how many stars are lit. SetCompletedAchievements controls the XP button and the click sound
 * separately. SetFake must be called before SetCompletedAchievements to suppress the button.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Sound.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Core.Localization;
using ElroRia.Hellraiser.Net.Generated;
using strange.extensions.signal.impl;
using CollectionMapEntryState = ElroRia.Hellraiser.Net.Generated.CollectionMapCommon.CollectionMapEntryState;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class CollectionMapCharacterIconWidget : MonoBehaviour
    {
        [SerializeField]
        private Material _unlockedMaterial;

        [SerializeField]
        private Sprite lockedSprite;

        [SerializeField]
        private GameObject CollectXPButton;

        [SerializeField]
        private TextMeshProUGUI CollectXPText;

        [SerializeField]
        private GameObject normalCharBG;

        [SerializeField]
        private GameObject infernalCharBG;

        [SerializeField]
        private Image charIconImage;

        [SerializeField]
        private Image classMarkerImage;

        [SerializeField]
        private Image classIconImage;

        [SerializeField]
        private Image newMarkerImage;

        [SerializeField]
        private Image progressionImage;

        [SerializeField]
        private Image completedImage;

        [SerializeField]
        private Image lockedIcon;

        [SerializeField]
        private RectTransform _starsGrid;

        [SerializeField]
        private ClassInformationSO _classInformation;

        [SerializeField]
        private UIPlaySoundComponent uiSoundComponent;

        /// <summary>
        /// Receives the actor and this widget on click; null means clicks do nothing.
        /// </summary>
        private Action<ActorDataModel, CollectionMapCharacterIconWidget> clickCallback;

        public ActorDataModel MyActorDataModel;

        public int Stars;

        /// <summary>
        /// Set only by SetFake; while true, SetCompletedAchievements discards any list it is given.
        /// </summary>
        private bool isFake;

        /// <summary>
        /// Null means nothing to collect; any non-null list, even an empty one, shows the XP
        /// button.
        /// </summary>
        private List<ActiveQuestVO> myCompletedAchievements;

        private bool isNew;

        private CollectionMapEntryState state;

        /// <summary>
        /// Shared by many widgets; kept so OnDestroy can remove the listener added in Init.
        /// </summary>
        private Signal<string> seenCharacterCallback;

        public CollectionMapEntryState State => state;

        /// <summary>
        /// The portrait is hidden here and only shown by a state method. Exactly one of the two
        /// backgrounds ends up active: infernal for the Infernals category, normal for every other
        /// category.
        /// </summary>
        public void Init(ActorDataModel actorDataModel, Action<ActorDataModel, CollectionMapCharacterIconWidget> pClickCallback, Signal<string> pSeenCharacterCallback)
        {
            MyActorDataModel = actorDataModel;
            clickCallback = pClickCallback;
            classIconImage.sprite = _classInformation.GetClassIcon(actorDataModel.ClassType);
            classMarkerImage.color = _classInformation.GetColor(actorDataModel.ClassType);
            charIconImage.sprite = Things.Get<IconFactory>().GetCharacterSprite(MyActorDataModel.CollectorID);
            charIconImage.gameObject.SetActive(value: false);
            seenCharacterCallback = pSeenCharacterCallback;
            seenCharacterCallback.AddListener(OnSeenCharacterStatusChanged);
            normalCharBG.SetActive(actorDataModel.Category != Balancing.Enums.ECategoryType.Infernals);
            infernalCharBG.SetActive(actorDataModel.Category == Balancing.Enums.ECategoryType.Infernals);
        }

        private void OnDestroy()
        {
            seenCharacterCallback.RemoveListener(OnSeenCharacterStatusChanged);
            seenCharacterCallback = null;
        }

        /// <summary>
        /// Every subscribed widget receives each id, so only the widget whose CollectorID matches
        /// hides its marker.
        /// </summary>
        private void OnSeenCharacterStatusChanged(string collectorId)
        {
            if (MyActorDataModel.CollectorID == collectorId)
            {
                newMarkerImage.gameObject.SetActive(value: false);
            }
        }

        public List<ActiveQuestVO> GetCompletedAchievements()
        {
            return myCompletedAchievements;
        }

        /// <summary>
        /// The totalXP value is only displayed, and only when a list is kept. The sound switches to
        /// the XP-bar sound while the button shows and back to the generic sound otherwise.
        /// </summary>
        public void SetCompletedAchievements(List<ActiveQuestVO> pCompletedAchievements = null, int totalXP = 0)
        {
            myCompletedAchievements = pCompletedAchievements;
            if (isFake)
            {
                myCompletedAchievements = null;
            }
            if (myCompletedAchievements != null)
            {
                CollectXPText.text = global::Core.Localization.Localize.Number(totalXP);
                CollectXPButton.SetActive(value: true);
                uiSoundComponent.uiSound = Sound.Enums.ESoundUI.UI_XpBar;
            }
            else
            {
                CollectXPButton.SetActive(value: false);
                uiSoundComponent.uiSound = Sound.Enums.ESoundUI.UI_Generic;
            }
        }

        /// <summary>
        /// World position of the portrait, valid even while the portrait is hidden.
        /// </summary>
        public Vector3 GetCenterPosition()
        {
            return charIconImage.transform.position;
        }

        public void OnClick()
        {
            if (clickCallback != null)
            {
                clickCallback(MyActorDataModel, this);
            }
        }

        /// <summary>
        /// A pStars of 0 or less keeps the previous Stars, e.g. Stars 3 then
        /// SetCollectionMapState(OWNED, false) still lights 3 stars, while LOCKED always lights
        /// none. The color reset is needed because only the unlocked state tints the portrait gray
        /// and none of the other state methods restore it. A state not listed in the switch changes
        /// only the marker and color.
        /// </summary>
        public void SetCollectionMapState(CollectionMapEntryState pState, bool pIsNew, int pStars = -1)
        {
            if (pStars > 0)
            {
                Stars = pStars;
            }
            state = pState;
            isNew = pIsNew;
            newMarkerImage.gameObject.SetActive(isNew);
            charIconImage.color = Color.white;
            switch (state)
            {
                case CollectionMapEntryState.LOCKED:
                    SetCollectionMapLocked();
                    SetStars(0);
                    break;
                case CollectionMapEntryState.OWNED:
                    SetCollectionMapOwned();
                    SetStars(Stars);
                    break;
                case CollectionMapEntryState.OWNED_AND_COMPLETED:
                    SetCollectionMapOwnedAndCompleted();
                    SetStars(Stars);
                    break;
                case CollectionMapEntryState.OWNED_AND_PARTLY_COMPLETED:
                    SetCollectionMapOwnedAndPartlyCompleted();
                    SetStars(Stars);
                    break;
                case CollectionMapEntryState.UNLOCKED:
                    SetCollectionMapUnlocked();
                    SetStars(Stars);
                    break;
            }
        }

        /// <summary>
        /// Child i is active only when i &lt; starCount, e.g. 2 with five children lights children
        /// 0 and 1, and 0 or less turns all of them off.
        /// </summary>
        public void SetStars(int starCount)
        {
            for (int i = 0; i < _starsGrid.childCount; i++)
            {
                _starsGrid.GetChild(i).gameObject.SetActive(i < starCount);
            }
        }

        private void SetCollectionMapOwnedAndPartlyCompleted()
        {
            progressionImage.gameObject.SetActive(value: true);
            completedImage.gameObject.SetActive(value: false);
            lockedIcon.gameObject.SetActive(value: false);
            charIconImage.gameObject.SetActive(value: true);
            charIconImage.material = null;
        }

        /// <summary>
        /// The only state that applies _unlockedMaterial and a gray tint. The other states clear
        /// the material and rely on the caller's white reset.
        /// </summary>
        private void SetCollectionMapUnlocked()
        {
            progressionImage.gameObject.SetActive(value: false);
            completedImage.gameObject.SetActive(value: false);
            lockedIcon.gameObject.SetActive(value: false);
            charIconImage.gameObject.SetActive(value: true);
            charIconImage.color = new Color(0.7647059f, 0.7647059f, 0.7647059f, 1f);
            charIconImage.material = _unlockedMaterial;
        }

        private void SetCollectionMapOwnedAndCompleted()
        {
            progressionImage.gameObject.SetActive(value: false);
            completedImage.gameObject.SetActive(value: true);
            lockedIcon.gameObject.SetActive(value: false);
            charIconImage.gameObject.SetActive(value: true);
            charIconImage.material = null;
        }

        private void SetCollectionMapOwned()
        {
            progressionImage.gameObject.SetActive(value: false);
            completedImage.gameObject.SetActive(value: false);
            lockedIcon.gameObject.SetActive(value: false);
            charIconImage.gameObject.SetActive(value: true);
            charIconImage.material = null;
        }

        /// <summary>
        /// The lock icon replaces the portrait, which is hidden rather than tinted.
        /// </summary>
        private void SetCollectionMapLocked()
        {
            progressionImage.gameObject.SetActive(value: false);
            completedImage.gameObject.SetActive(value: false);
            lockedIcon.gameObject.SetActive(value: true);
            charIconImage.gameObject.SetActive(value: false);
            charIconImage.material = null;
        }

        /// <summary>
        /// Only affects later SetCompletedAchievements calls and never resets to false.
        /// </summary>
        public void SetFake()
        {
            isFake = true;
        }

        /// <summary>
        /// Overrides the class icon that Init looked up from the actor's class type.
        /// </summary>
        public void SetFakeClassIcon(Sprite classIconSprite)
        {
            classIconImage.sprite = classIconSprite;
        }
    }
}
