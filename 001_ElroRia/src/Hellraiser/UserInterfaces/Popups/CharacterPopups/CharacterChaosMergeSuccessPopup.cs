using System.Collections;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Balancing.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Rating;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Common.Helper;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.Gacha;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using Core.Localization;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
	/// <summary>
	/// Shown after a merge starts. It counts down the remaining time and offers paying SkipPrice to
	/// collect the merged hero at once.
	/// </summary>
	public class CharacterChaosMergeSuccessPopup : AViewController<CharacterChaosMergeSuccessPopupVO>
    {
        [SerializeField] private TMPro.TextMeshProUGUI TitleText;
        [SerializeField] private TMPro.TextMeshProUGUI DescriptionTxt;
        [SerializeField] protected Transform starsGrid;
        private UIButton waitForLaterBtn;
        private UICostButton skipTimerBtn;

        private CostVO cost;
        private Hashtable replacements;

        private ChaosMergeDataModel chaosModel;

        [Inject] public CharacterManagementCallbacks CharacterManagementCallbacks { get; set; }

        [Inject] public SendProtoNetMessageSignal SendProtoNetMessageSignal { get; set; }
        public override void Initialize()
        {
            chaosModel = Properties.ChaosModel;
			TitleText.text = Localize.Text("characterManagement_chaos_success_title");
            SetStars(chaosModel.Stars);

            waitForLaterBtn = GetButtonByContainerName("ContinueAndWaitBtnContainer");
            waitForLaterBtn.text = Localize.Text("characterManagement_chaos_success_continue_btn");
            waitForLaterBtn.onClick.AddListener(WaitForLaterClicked);

            skipTimerBtn = GetButtonByContainerName("SkipTimerBtnContainer") as UICostButton;
            // Built once from SkipPrice; every tick reapplies this same cost rather than
            // re-reading the price.
            cost = new CostVO(chaosModel.SkipPrice);
            
            var skipIconName = CurrencyHelper.GetInlineIconName(chaosModel.SkipPrice.Id);
            var skipInline = $"<sprite name={skipIconName}>";
            
            skipTimerBtn.Initialize(cost, OnSkipTimerConfirmed, this.rectTransform(), 23, Localize.Text("characterManagement_chaos_success_skip_btn") + System.Environment.NewLine + skipInline);

            // One table is reused; OnTick overwrites "{time}" on every tick.
            replacements = new Hashtable { { "{time}", chaosModel.GetLocalizedTimeRemaining() } };

            // Unsubscribed in OnDestroy, not in Close, so ticks keep arriving until the object is
            // destroyed.
            chaosModel.OnTick += OnTick;
            skipTimerBtn.onClick.AddListener(OnSkipTimerClicked);
            // Called once directly so the description and cost show before the first tick.
            OnTick(chaosModel, (int) chaosModel.RemainingTime);
        }

        protected override void OnDestroy()
        {
            chaosModel.OnTick -= OnTick;
        }
        
        public override void Close()
        {
            waitForLaterBtn.onClick.RemoveListener(WaitForLaterClicked);
            skipTimerBtn.onClick.RemoveListener(OnSkipTimerClicked);
            
            base.Close();
        }
		
		/// <summary>
		/// Shows the first starCount children and hides the rest. A count at or above childCount
		/// shows all of them.
		/// </summary>
		private void SetStars(int starCount)
		{
			for(var i = 0; i < starsGrid.childCount; i++)
			{
				starsGrid.GetChild(i).gameObject.SetActive(i < starCount);
			}
		}

        /// <summary>
        /// The text comes from the model's own remaining time; the timeRemaining argument is not
        /// read.
        /// </summary>
        private void OnTick(ChaosMergeDataModel data, int timeRemaining)
        {   
            skipTimerBtn.UpdateCost(cost);

            replacements["{time}"] = chaosModel.GetLocalizedTimeRemaining();
            DescriptionTxt.text = Localize.Text("characterManagement_chaos_success_desc", replacements);
        }

        private void WaitForLaterClicked()
        {
            UiManager.Close(this);
        }

        private void OnSkipTimerClicked()
        {
            skipTimerBtn.TriggerPurchaseFlow();
        }

        /// <summary>
        /// Listeners are added just before the request, and each reply handler removes both. The
        /// request carries the skip price the player agreed to, cast to int.
        /// </summary>
        private void OnSkipTimerConfirmed(Currency expectHC1Cost)
        {
            CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.AddListener(HandleChaosMergeCollectSuccess);
            CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.AddListener(HandleChaosMergeCollectFailure);
            SendProtoNetMessageSignal.Dispatch(CollectChaosMergeServerCommand.CreateRequest(chaosModel.Id, (int) chaosModel.SkipPrice.Amount));
        }

        /// <summary>
        /// Shows the merged hero and the tyranny earned, then closes this popup.
        /// </summary>
        private void HandleChaosMergeCollectSuccess(ActorDataModel actor, int tyrannyEarned)
        {
            CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.RemoveListener(HandleChaosMergeCollectSuccess);
            CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.RemoveListener(HandleChaosMergeCollectFailure);
            
            UiManager.Show(UiElementNames.GACHA_RESULT_DIALOG, new GachaResultPropertiesVO(actor, false, ESummonDialog.ChaosMerge, null, 1, -1, tyrannyEarned));
            UiManager.Close(this);
        }

        /// <summary>
        /// The popup stays open, so the player can retry or wait.
        /// </summary>
        private void HandleChaosMergeCollectFailure(int error)
        {
            CharacterManagementCallbacks.ChaosMergeCollectionSuccessCallback.RemoveListener(HandleChaosMergeCollectSuccess);
            CharacterManagementCallbacks.ChaosMergeCollectionFailCallback.RemoveListener(HandleChaosMergeCollectFailure);
            
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(error));
        }
    }
}
