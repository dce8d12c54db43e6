/*
 * Shows player-progress popups in response to account callbacks and defers the reward popup until
 * no dialogs or popups are open. After injection, Initialize subscribes handlers for level-up and
 * XP results. XP data goes to the collection map dialog and/or the XP popup, depending on which
 * views are open. ShowReward goes through TryToOpenDialog, which either shows the popup at once or
 * stores it in descriptionToShow/propertiesToShow and waits for OnCloseAllViews. A one-shot action
 * set beforehand runs when the reward popup closes.
 */
using System;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PlayerLevelUpPopup;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using UnityEngine;
using ElroRia.Hellraiser.RewardSystem.VOs;

namespace ElroRia.Hellraiser.RewardSystem.Controllers
{

    public class RewardController
    {

        private UIAssetDescriptionVO descriptionToShow;
        private IViewPropertiesVO propertiesToShow;
        /// <summary>
        /// Run by the next reward-popup close, then cleared.
        /// </summary>
        private Action onceActionOnClose;

        [Inject]
        public UIManager UiManager { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [PostConstruct]
        public void Initialize()
        {
            AccountCallbacks.PlayerLevelUpSuccessCallback.AddListener(OnPlayerLevelUpSuccess);
            AccountCallbacks.PlayerLevelUpFailCallback.AddListener(OnPlayerLevelUpFail);
            
            AccountCallbacks.GetPlayerXPSuccessCallback.AddListener(OnPlayerXPSuccessCallback);
            AccountCallbacks.GetPlayerXPFailCallback.AddListener(OnPlayerXPFailCallback);
        }

        private void OnPlayerXPFailCallback(ErrorCodes obj)
        {
        }

        private void OnPlayerXPSuccessCallback(PlayerXPPopupVO playerXpPopupVo)
        {
            CharacterAchievementsDetailPopup characterAchievementsDetailPopup = UiManager.GetUIView<CharacterAchievementsDetailPopup>(UiElementNames.CHARACTER_ACHIEVEMENTS_DETAILS_POPUP);
            
            CollectionMapDialog collectionMapDialog = UiManager.GetUIView<CollectionMapDialog>(UiElementNames.COLLECTION_MAP_DIALOG);
            if (collectionMapDialog != null)
            {
                // The collection map shows its progress bar unconditionally only when the
                // achievements details popup is not open.
                bool showProgressBarAlways = characterAchievementsDetailPopup == null;
                collectionMapDialog.OnPlayerXPSuccess(playerXpPopupVo, showProgressBarAlways);
            }

            // With the achievements popup open, XP goes to the XP popup: it is opened with this
            // data if absent, or animated in place if already open.
            if (characterAchievementsDetailPopup != null)
            {
                PlayerXPPopup playerXpPopup = UiManager.GetUIView<PlayerXPPopup>(UiElementNames.PLAYER_X_P_POPUP);
                
                if (playerXpPopup == null)
                {
                    UiManager.Show(UiElementNames.PLAYER_X_P_POPUP, playerXpPopupVo);
                }
                else
                {
                    playerXpPopup.PlayAnimation(playerXpPopupVo);
                }
            }
        }

        private void OnPlayerLevelUpSuccess(ConsolidatedRewardVO rewardVO, long initialLevel)
        {
            UiManager.Show(UiElementNames.PLAYER_LEVEL_UP_POPUP, new PlayerLevelUpPopupVO( rewardVO, initialLevel));
        }


        private void OnPlayerLevelUpFail(ErrorCodes error)
        {
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error,null,null));
        }

        public void ShowReward(RewardViewVO rewardViewVO)
        {
            // The popup gets OnRewardDialogClosed as its close callback, which runs and then
            // clears any action set through SetOnceActionOnRewardClose.
            TryToOpenDialog(UiElementNames.REWARD_POPUP, new RewardPopupVO(rewardViewVO, OnRewardDialogClosed));
        }

        private void OnRewardDialogClosed()
        {
            if (onceActionOnClose != null)
            {
                onceActionOnClose();
            }
            onceActionOnClose = null;
        }

        public void SetOnceActionOnRewardClose(Action callback)
        {
            // Replaces any earlier action that has not run yet.
            this.onceActionOnClose = callback;
        }
        
        private void TryToOpenDialog(UIAssetDescriptionVO assetDescription, IViewPropertiesVO properties)
        {
            // Only one deferred request is held; a second call while waiting overwrites it and
            // adds the handler again.
            if(UiManager.DialogsAndPoupsCount <= 0)
            {
                ShowDialog(assetDescription, properties);
            }
            else
            {
                descriptionToShow = assetDescription;
                propertiesToShow = properties;
                UiManager.OnCloseAllViews += OnAllDialogsClosed;
            }
        }
    
        private void ShowDialog(UIAssetDescriptionVO assetDescription, IViewPropertiesVO properties)
        {
            // A null description, as left after a deferred request has been shown, shows nothing.
            if(assetDescription != null)
            {
                UiManager.Show(assetDescription, properties);
            }
        }
    
        private void OnAllDialogsClosed()
        {
            // Unsubscribes before showing, so each subscription runs once; the stored request is
            // then cleared.
            UiManager.OnCloseAllViews -= OnAllDialogsClosed;
            ShowDialog(descriptionToShow, propertiesToShow);
            descriptionToShow = null;
            propertiesToShow = null;
        }
        
    }
}
