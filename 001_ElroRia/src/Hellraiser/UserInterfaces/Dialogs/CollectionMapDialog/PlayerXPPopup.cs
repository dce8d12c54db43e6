/*
 * Shows a popup that slides an XP bar in from off screen, runs the bar's icon and fill animation,
 * then slides it back out after a delay and closes. Initialize creates the widget at the hidden
 * position, and PlayAnimation tweens it into view. When that tween completes, UpdateBar starts the
 * widget animation and schedules the hide tween, and the hide tween's completion calls Close. The
 * static ClickPosition gives the world point where the XP icons spawn.
 */
using DG.Tweening;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    public class PlayerXPPopup : AViewController<PlayerXPPopupVO>
    {
        [Header("Tween Infos")]
        [SerializeField] private float _tweenAnimationDuration = 0.5f;
        [SerializeField] private float _showingTime = 5f;

        [SerializeField] private Ease _showingTweenEase;
        [SerializeField] private Ease _hiddingTweenEase;

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }
        [Inject]
        public PlayerXPHelper PlayerXPHelper { get; set; }

        /// <summary>
        /// Anchored positions of the container: hidden is 200 units up, showing is 19 down. Both
        /// are Vector2 values stored as Vector3 with z 0.
        /// </summary>
        Vector3 _hiddenContainerPosition = new Vector2(0, 200);
        Vector3 _showingContainerPosition = new Vector2(0, -19);
        
        private PlayerXPBarWidget _playerXPBarWidget;
        private Tweener showingTweener;
        /// <summary>
        /// Static and shared by all instances, so a caller can set the spawn point before the popup
        /// opens.
        /// </summary>
        public static Vector3 ClickPosition = Vector3.zero;
        
        private RectTransform xpBarContainer;
        public override void Initialize()
        {
            base.Initialize();
            CreatePlayerXPBar();
            PlayAnimation(Properties);
        }
		
        private void Update()
        {
            // Moves the popup to the end of its parent's children every frame, which keeps it
            // drawn above siblings added later.
            transform.SetAsLastSibling();
        }
		
        private void CreatePlayerXPBar()
        {
            _playerXPBarWidget = GetWidgetInstance<PlayerXPBarWidget>();
            xpBarContainer = GetContainerForWidget(_playerXPBarWidget);
            xpBarContainer.anchoredPosition = _hiddenContainerPosition;
            // The bar starts at the old XP with the current level's threshold; UpdateBar later
            // animates it to NewXP.
            _playerXPBarWidget.Initialize(AccountDataModel.PlayerLevel, Properties.oldXP, PlayerXPHelper.GetXPForNextLevel(AccountDataModel.PlayerLevel), true);
        }

        protected override void OnDestroy()
        {
            if (showingTweener != null)
            {
                showingTweener.Kill();
            }
            base.OnDestroy();
        }

        public void PlayAnimation(PlayerXPPopupVO playerXPPopupVO)
        {
            if (showingTweener != null)
            {
                showingTweener.Kill();
            }
            // The previous tween is killed first, so that two position tweens never run on the
            // container at once.
            showingTweener = xpBarContainer.DOAnchorPos(_showingContainerPosition, _tweenAnimationDuration).SetEase(_showingTweenEase).OnComplete(() => { UpdateBar(playerXPPopupVO); });
        }

        private void UpdateBar(PlayerXPPopupVO playerXPPopupVO)
        {
            _playerXPBarWidget.UpdateXPBar(playerXPPopupVO.InitialLevel, AccountDataModel.PlayerLevel, playerXPPopupVO.NewXP, playerXPPopupVO.oldXP, PlayerXPHelper.GetXPForNextLevel(AccountDataModel.PlayerLevel), ClickPosition);
			// The hide tween waits _showingTime seconds (default 5) counted from when the icons
			// are launched, not from when the bar fill ends.
			showingTweener = xpBarContainer.DOAnchorPos(_hiddenContainerPosition, _tweenAnimationDuration).SetDelay(_showingTime).SetEase(_hiddingTweenEase).OnComplete(OnTweenEnded);
        }

        private void OnTweenEnded()
        {
            Close();
        }
    }
}
