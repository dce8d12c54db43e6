using System;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterManagementDialog;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    /// <summary>
    /// One hero tile: portrait, class marker, stars and level, with a slot number shown while the
    /// tile is empty. It serves as a list entry through IListable (data holds the ActorDataModel)
    /// and can preview what the hero gives when sacrificed to an upgrade target.
    /// </summary>
    public class CharacterIconWidget : BaseIconComponent, IListable
    {
        [SerializeField]
        private TextMeshProUGUI slotText;

        [SerializeField]
        private GameObject slotLockedMarker;

        [SerializeField]
        private TextMeshProUGUI chanceText;

        [SerializeField]
        private GameObject defeatedMarker;

        [SerializeField]
        private GameObject levelUpMarker;

        [SerializeField]
        private GameObject xpBar;

        [SerializeField]
        private Image xpBarFill;

        [SerializeField]
        private GameObject upgradeStatsPanel;

        [SerializeField]
        private TextMeshProUGUI upgradeProgressText;

        [SerializeField]
        private TextMeshProUGUI instantUpgradeText;

        [SerializeField]
        private TextMeshProUGUI transcendenceText;

        private Action<IListable> onIconClickListableCallback;

        private Action<ActorDataModel, CharacterIconWidget> onIconClickCallback;

        private FusionsBalancingModel _fusionsBalancingModel;

        private bool _upgradeStatsActive;

        public object data { get; set; }

        Transform IListable.transform => base.transform;
        GameObject IListable.gameObject => base.gameObject;

        public ActorDataModel ActorDataModel => data as ActorDataModel;

        /// <summary>
        /// The hero's server ID, or -1 while the tile is empty.
        /// </summary>
        public int HeroID => ActorDataModel != null ? ActorDataModel.ServerID : -1;

        public Sprite IconSprite => iconImage.sprite;

        public void Init(object pData)
        {
            Init(pData as ActorDataModel);
        }

        /// <summary>
        /// Shows the hero. A null hero empties the tile.
        /// </summary>
        public void Init(ActorDataModel pActorDataModel)
        {
            if (pActorDataModel == null)
            {
                ResetData();
                return;
            }

            data = pActorDataModel;
            iconImage.sprite = Things.Get<IconFactory>().GetCharacterSprite(pActorDataModel);
            iconImage.gameObject.SetActive(true);
            classIconImage.sprite = classInformation.GetClassIcon(pActorDataModel.ClassType);
            SetClassType(pActorDataModel.ClassType);
            classIconImage.gameObject.SetActive(true);
            classColorIcon.gameObject.SetActive(true);
            SetLevel(pActorDataModel.GetLevel(ELevelLikeThing.LEVEL), pActorDataModel.GetMaxLevel(ELevelLikeThing.LEVEL));
            slotText.gameObject.SetActive(false);
            SetStars(pActorDataModel.Stars);
        }

        public void UpdateWithData(ActorDataModel pActorDataModel)
        {
            Init(pActorDataModel);
        }

        /// <summary>
        /// Takes over the other tile's hero, or becomes empty when the other tile is empty.
        /// </summary>
        public void UpdateWitOther(CharacterIconWidget pOther)
        {
            Init(pOther.ActorDataModel);
        }

        /// <summary>
        /// Empties the tile: only the slot number set by SetSlotInfo stays visible.
        /// </summary>
        public void ResetData()
        {
            data = null;
            iconImage.gameObject.SetActive(false);
            classIconImage.gameObject.SetActive(false);
            classColorIcon.gameObject.SetActive(false);
            levelField.gameObject.SetActive(false);
            chanceText.gameObject.SetActive(false);
            slotText.gameObject.SetActive(true);
            SetStars(0);
        }

        /// <summary>
        /// Clears what the combat results and chances left on the tile. A given sprite replaces
        /// the portrait.
        /// </summary>
        public void ResetGraphics(Sprite pIconSprite = null)
        {
            if (pIconSprite != null)
            {
                iconImage.sprite = pIconSprite;
            }
            iconImage.color = Color.white;
            defeatedMarker.SetActive(false);
            levelUpMarker.SetActive(false);
            xpBar.SetActive(false);
            chanceText.gameObject.SetActive(false);
            SetTransparency(1f);
        }

        /// <summary>
        /// A slot of 0 or below shows no number.
        /// </summary>
        public void SetSlotInfo(int pSlot, bool pLock)
        {
            slotText.text = pSlot > 0 ? pSlot.ToString() : string.Empty;
            slotLockedMarker.SetActive(pLock);
        }

        public void SetChance(int pChance)
        {
            chanceText.text = string.Format("+{0}%", pChance);
            chanceText.gameObject.SetActive(true);
        }

        /// <summary>
        /// The first starCount children of the stars grid are shown.
        /// </summary>
        private void SetStars(int starCount)
        {
            for (int i = 0; i < starsGrid.childCount; i++)
            {
                starsGrid.GetChild(i).gameObject.SetActive(i < starCount);
            }
        }

        public void HideLevelText()
        {
            levelField.gameObject.SetActive(false);
        }

        /// <summary>
        /// Sets the alpha of every graphic of the tile.
        /// </summary>
        public void SetTransparency(float pAlpha)
        {
            Graphic[] graphics = gameObject.GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                Color color = graphics[i].color;
                color.a = pAlpha;
                graphics[i].color = color;
            }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// While the upgrade stats are active, the preview panel follows the selection.
        /// </summary>
        public override void SetSelection(bool isSelected)
        {
            base.SetSelection(isSelected);
            if (_upgradeStatsActive)
            {
                SetUpgradeStatsVisible(isSelected);
            }
        }

        public void SetDefeated()
        {
            defeatedMarker.SetActive(true);
            iconImage.color = Color.grey;
        }

        public void PlayLevelUpAnimation()
        {
            levelUpMarker.SetActive(true);
        }

        /// <summary>
        /// pProgress is the filled part of the bar, from 0 to 1.
        /// </summary>
        public void ShowXPBar(float pProgress)
        {
            xpBar.SetActive(true);
            xpBarFill.fillAmount = pProgress;
        }

        public void SetInjections(FusionsBalancingModel pFusionsBalancingModel)
        {
            _fusionsBalancingModel = pFusionsBalancingModel;
        }

        public void ActivateUpgradeStats(bool pActive)
        {
            _upgradeStatsActive = pActive;
        }

        /// <summary>
        /// Fills the preview with what this hero gives when sacrificed to pTargetHero: upgrade
        /// progress, instant upgrade chance and transcendence.
        /// </summary>
        public void SetUpgradeStats(ActorDataModel pTargetHero)
        {
            ActorDataModel hero = ActorDataModel;
            upgradeProgressText.text = _fusionsBalancingModel.CalculateUpgradeProgress(pTargetHero, hero).ToString();
            instantUpgradeText.text = string.Format("{0}%", _fusionsBalancingModel.CalculateInstantUpgrade(pTargetHero, hero));
            transcendenceText.text = _fusionsBalancingModel.CalculateTranscendence(pTargetHero, hero).ToString();
        }

        public void SetUpgradeStatsVisible(bool pVisible)
        {
            upgradeStatsPanel.SetActive(pVisible);
        }

        public void OnClick()
        {
            if (onIconClickListableCallback != null)
            {
                onIconClickListableCallback(this);
            }
            if (onIconClickCallback != null)
            {
                onIconClickCallback(ActorDataModel, this);
            }
        }

        /// <summary>
        /// Replaces any earlier callback instead of adding to it.
        /// </summary>
        public void AddClickCallback(Action<IListable> callback)
        {
            onIconClickListableCallback = callback;
        }

        /// <summary>
        /// Replaces any earlier callback instead of adding to it, so a reused tile reports once.
        /// </summary>
        public void AddClickCallback(Action<ActorDataModel, CharacterIconWidget> callback)
        {
            onIconClickCallback = callback;
        }
    }
}
