/*
 * Shows the details of one alliance inside tabbed content and offers join, apply, cancel or leave
 * actions, depending on the local player's membership status. Initialize stores the services and
 * the alliance data, and Setup then picks which of the settings, join and leave buttons are
 * visible, wires their click handlers and fills the text fields. A join or leave click shows the
 * loading animation, subscribes to the matching success and failure events on AccountCallbacks and
 * dispatches a server request. The handlers for those events unsubscribe, hide the animation and
 * open an error popup or a follow-up popup. OnDestroy removes every listener pair so that no
 * subscription outlives the widget.
 */
using System;
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Alliance;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.Alliance.CreateAlliance;
using AllianceCommon = ElroRia.Hellraiser.Net.Generated.AllianceCommon;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using AllianceInfoDialog = ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.JoinAlliancePopup;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PopupDialog;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.SimpleLogger;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceInfoWidget : TabbedContentWidget
    {
        /// <summary>
        /// Raised from OnJoinCallbackComplete, so only after the follow-up popup of a successful
        /// join or create closes, not when the request is dispatched.
        /// </summary>
        public Action OnJoinRequestSent;
        /// <summary>
        /// Raised only after the server reports a successful leave.
        /// </summary>
        public Action OnLeftAlliance;

        private AllianceModel allianceModel;
        private SendProtoNetMessageSignal sendProtoNetMessageSignal;
        private AccountCallbacks accountCallbacks;
        private UIManager uiManager;
        
        [SerializeField] [Header("Alliance Name & Description")]
        private TextMeshProUGUI allianceNameTextField;
        [SerializeField] private TextMeshProUGUI allianceDescriptionTextField;
        [SerializeField] private TextMeshProUGUI allianceTagTextField;
        
        [SerializeField] [Header("Alliance Stats")]
        private TextMeshProUGUI memberCountTextField;
        [SerializeField] private TextMeshProUGUI averageRankingTextField;
        [SerializeField] private TextMeshProUGUI highestRankingValueTextField;

        [SerializeField] [Header("Alliance Restrictions")]
        private TextMeshProUGUI allianceTypeValueTextField;
        [SerializeField] private TextMeshProUGUI requiredInfamyPointsValueTextField;
        [SerializeField] private TextMeshProUGUI preferredLanguageValueTextField;
        
        [SerializeField] [Header("Settings Button")]
        [Tooltip("Just as a workaround, until jordan finished beefing up the UIButton or similar things.")]
        private Button settingsButton;

        [SerializeField]
        private GameObject loadingAnimation;

        /// <summary>
        /// The alliance on display, which may differ from the player's own alliance in
        /// allianceModel; Setup compares their DataBaseID values to decide which buttons apply.
        /// </summary>
        private AllianceBasicDataVO allianceData;
        private UIButton joinButton;
        private UIButton leaveButton;
        /// <summary>
        /// Forwarded unchanged with the join request.
        /// </summary>
        private AllianceInfoDialog.EAllianceInfoClickSource clickSource;
        /// <summary>
        /// When true, Setup hides the join button after the status switch, whatever the status
        /// chose.
        /// </summary>
        private bool hideJoinAllianceButton;

        /// <summary>
        /// Starts hidden so no spinner is visible before a request is pending.
        /// </summary>
        protected void Awake()
        {
            loadingAnimation.SetActive(false);
        }

        /// <summary>
        /// The buttons are looked up before the null check, so they are assigned even when pData is
        /// null; in that case the error is logged and Setup is skipped, leaving the text and click
        /// handlers unset.
        /// </summary>
        public void Initialize(AccountCallbacks pAccountCallbacks, SendProtoNetMessageSignal pSendProtoNetMessageSignal, AccountDataModel pAccountDataModel, AllianceBasicDataVO pData, UIManager pUiManager, AllianceInfoDialog.EAllianceInfoClickSource pClickSource, bool pHideJoinAllianceButton)
        {
            this.accountCallbacks = pAccountCallbacks;
            sendProtoNetMessageSignal = pSendProtoNetMessageSignal;
            allianceModel = pAccountDataModel.AllianceModel;
            uiManager = pUiManager;
            this.hideJoinAllianceButton = pHideJoinAllianceButton;

            leaveButton = GetButtonByContainerName("LeaveButton");
            joinButton = GetButtonByContainerName("JoinButton");
            
            allianceData = pData;
            clickSource = pClickSource;
            
            if (pData == null)
            {
                LoggerUtil.LogError(LoggerTags.UserInterfaces, "AllianceBasicDataVO is null!");
                return;
            }

            // change view depending on status
            Setup();
        }

        /// <summary>
        /// Needs allianceData and allianceModel set by Initialize. Example: status none with
        /// AccessType open shows the join button labelled by "alliance_info_join_button", and any
        /// other access type uses the apply label.
        /// </summary>
        private void Setup()
        {
            // A status outside the three handled cases leaves button visibility as it is in the
            // prefab.
            AllianceCommon.AllianceMemberStatus status = allianceModel.Status;
            switch (status)
            {
                case AllianceCommon.AllianceMemberStatus.none:
                    settingsButton.gameObject.SetActive(false);
                    joinButton.gameObject.SetActive(true);
                    leaveButton.gameObject.SetActive(false);
                    string joinBtnTextKey = allianceData.AccessType == AllianceCommon.AllianceAccessType.open ? "alliance_info_join_button" : "alliance_info_apply_button";
                    joinButton.Text1TMP.text = Localize.Text(joinBtnTextKey);

                    break;
                case AllianceCommon.AllianceMemberStatus.applied:
                    settingsButton.gameObject.SetActive(false);
                    joinButton.gameObject.SetActive(false);
                    
                    // Cancel is offered only on the alliance the player applied to; while an
                    // application is pending, any other alliance shows no action button.
                    if (allianceModel.AllianceBasicData.DataBaseID == allianceData.DataBaseID)
                    {
                        leaveButton.gameObject.SetActive(true);
                        leaveButton.Text1TMP.text = Localize.Text("alliance_info_cancel_button");
                    }
                    else
                    {
                        leaveButton.gameObject.SetActive(false);
                    }
                    
                    break;
                case AllianceCommon.AllianceMemberStatus.member:
                    leaveButton.Text1TMP.text = Localize.Text("alliance_info_leave_button");

                    // The settings button needs both conditions: viewing the player's own alliance
                    // and holding ModifyAllianceInfo.
                    if (allianceModel.AllianceBasicData.DataBaseID == allianceData.DataBaseID)
                    {
                        settingsButton.gameObject.SetActive(allianceModel.HasPermission(PermissionType.ModifyAllianceInfo));

                        joinButton.gameObject.SetActive(false);
                        leaveButton.gameObject.SetActive(true);
                    }
                    else
                    {
                        leaveButton.gameObject.SetActive(false);
                        joinButton.gameObject.SetActive(false);
                        settingsButton.gameObject.SetActive(false);
                    }

                    break;
            }

            if (hideJoinAllianceButton)
            {
                joinButton.gameObject.SetActive(false);
            }

            // Handlers are attached to hidden buttons too; only visibility decides what the player
            // can press.
            settingsButton.onClick.AddListener(OnSettingsClicked);
            joinButton.onClick.AddListener(OnJoinAllianceClicked);
            leaveButton.onClick.AddListener(OnLeaveAllianceClicked);

            allianceNameTextField.text = allianceData.Name;
            // The tag gets a "#" prefix, so tag "ABC" displays as "#ABC".
            allianceTagTextField.text = $"#{allianceData.Tag}";
            allianceDescriptionTextField.text = allianceData.Description;
            averageRankingTextField.text = "#-1";
            memberCountTextField.text = LocalizeHelper.Ratio(allianceData.MemberCount, allianceData.MemberLimit);

            // set crest widget image
            GetWidgetInstance<AllianceCrestWidget>().Initialize(allianceData.AllianceCrest);

            highestRankingValueTextField.text = "#-1";
            allianceTypeValueTextField.text = allianceData.AccessType.ToLocalizedString();
            requiredInfamyPointsValueTextField.text = Localize.Number(allianceData.MinInfamy);
            // The ISO language code becomes a text id that is then localized, so the language name
            // appears in the player's language.
            string preferredLanguageId = LanguageCodeConverters.ISOToTextID(allianceData.Language);
            preferredLanguageValueTextField.text = Localize.Text(preferredLanguageId);
        }

        private void OnSettingsClicked()
        {
            LoggerUtil.LogError(LoggerTags.UserInterfaces, "IMPLEMENT ME!!!");
        }

        /// <summary>
        /// Nothing is sent yet; the request goes out only if the player confirms in the popup,
        /// which calls OnLeaveConfirmed.
        /// </summary>
        private void OnLeaveAllianceClicked()
        {
            string title = Localize.Text("alliance_leave_confirmation_popup_title");
            string description = Localize.Text("alliance_leave_confirmation_popup_description");

            uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(title, description, OnLeaveConfirmed, OnLeaveCancelled));
        }

        private void OnLeaveConfirmed()
        {
            // Subscribed before dispatch so that a response arriving immediately still reaches the
            // handlers.
            AddLeaveListeners();
            
            ShowLoadingAnimation();

            sendProtoNetMessageSignal.Dispatch(LeaveAllianceServerCommand.CreateRequest());
        }

        private void OnLeaveCancelled()
        {
        }
        
        private void OnLeaveAllianceSuccessCallback()
        {
            // Unsubscribing first limits the subscription to this one request.
            RemoveLeaveListeners();
            
            HideLoadingAnimation();
            
            OnLeftAlliance?.Invoke();
        }
        
        private void OnLeaveAllianceFailCallback(ErrorCodes errorCodes)
        {
            RemoveLeaveListeners();
            
            HideLoadingAnimation();

            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCodes));
        }
        
        private void AddLeaveListeners()
        {
            this.accountCallbacks.OnLeaveAllianceSuccessCallback.AddListener(OnLeaveAllianceSuccessCallback);
            this.accountCallbacks.OnLeaveAllianceFailureCallback.AddListener(OnLeaveAllianceFailCallback);
        }

        private void RemoveLeaveListeners()
        {
            // The null check lets OnDestroy run on a widget whose Initialize never ran.
            if(accountCallbacks != null) {
                this.accountCallbacks.OnLeaveAllianceSuccessCallback.RemoveListener(OnLeaveAllianceSuccessCallback);
                this.accountCallbacks.OnLeaveAllianceFailureCallback.RemoveListener(OnLeaveAllianceFailCallback);
            }
        }

        private void OnJoinAllianceClicked()
        {
            ShowLoadingAnimation();
            
            if (allianceData.IsAutoGenerated)
            {
                AddCreateListeners();
                sendProtoNetMessageSignal.Dispatch(
                    CreateAllianceServerCommand.CreateRequest(
                        allianceData.AccessType,
                        allianceData.Description, 
                        allianceData.Language, 
                        allianceData.Name, 
                        allianceData.MinInfamy, 
                        allianceData.AllianceCrest, 
                        allianceData.IsAutoGenerated)
                );
            }
            else
            {
                AddJoinListeners();
                sendProtoNetMessageSignal.Dispatch(JoinAllianceServerCommand.CreateRequest(allianceData.DataBaseID, clickSource));
            }
        }

        private void OnJoinAllianceFailCallback(ErrorCodes errorCodes)
        {
            RemoveJoinListeners();
            
            HideLoadingAnimation();
            
            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCodes));
        }

        private void OnJoinAllianceSuccessCallback()
        {
            RemoveJoinListeners();

            HideLoadingAnimation();

            // Closed alliances get a generic popup naming the alliance through {ALLIANCE_NAME};
            // other access types get the join alliance popup. Both popups finish in
            // OnJoinCallbackComplete.
            if (allianceData.AccessType == AllianceCommon.AllianceAccessType.closed)
            {
                string title = Localize.Text("alliance_join_callback_popup_title");
                string description = Localize.Text("alliance_join_callback_popup_description",
                    new Hashtable { { "{ALLIANCE_NAME}", allianceData.Name } });

                uiManager.Show(UiElementNames.GENERIC_POPUP, new GenericPopupVO(title, description, OnJoinCallbackComplete));
            }
            else
            {
                uiManager.Show(UiElementNames.JOIN_ALLIANCE_POPUP, new JoinAlliancePopupPropertiesVO(OnJoinCallbackComplete));
            }
        }

        // when the screen of the the congrats screen or inbetween screen is closed
        private void OnJoinCallbackComplete()
        {
            OnJoinRequestSent?.Invoke();

            // The info dialog is reopened with allianceModel's alliance data rather than
            // allianceData, and its source is set to HomeScreen.
            uiManager.Close(UiElementNames.JOIN_ALLIANCE_DIALOG);
            uiManager.Show(UiElementNames.ALLIANCE_INFO_DIALOG, new AllianceInfoDialogVO(allianceModel.AllianceBasicData, AllianceInfoDialog.EAllianceInfoClickSource.HomeScreen));
        }

        private void AddCreateListeners()
        {
            this.accountCallbacks.OnCreateAllianceSuccessCallback.AddListener(OnCreateAllianceSuccessCallback);
            this.accountCallbacks.OnCreateAllianceFailureCallback.AddListener(OnCreateAllianceFailureCallback);
        }
        
        private void RemoveCreateListeners()
        {
            if(accountCallbacks != null) {
                this.accountCallbacks.OnCreateAllianceSuccessCallback.RemoveListener(OnCreateAllianceSuccessCallback);
                this.accountCallbacks.OnCreateAllianceFailureCallback.RemoveListener(OnCreateAllianceFailureCallback);
            }
        }
        
        private void AddJoinListeners()
        {
            this.accountCallbacks.OnJoinAllianceSuccessCallback.AddListener(OnJoinAllianceSuccessCallback);
            this.accountCallbacks.OnJoinAllianceFailureCallback.AddListener(OnJoinAllianceFailCallback);
        }

        /// <summary>
        /// Unlike a join success, the join dialog is closed here before the popup opens, and
        /// closing the popup still leads to OnJoinCallbackComplete.
        /// </summary>
        private void OnCreateAllianceSuccessCallback()
        {
            RemoveCreateListeners();

            HideLoadingAnimation();

            uiManager.Close(UiElementNames.JOIN_ALLIANCE_DIALOG);
            
            uiManager.Show(UiElementNames.JOIN_ALLIANCE_POPUP, new JoinAlliancePopupPropertiesVO(OnJoinCallbackComplete));
        }

        private void OnCreateAllianceFailureCallback(ErrorCodes errorCodes, AllianceCreationInfoErrorDetails details)
        {
            // Same cleanup as a join failure: unsubscribe, hide the spinner, then show the error
            // popup for the codes.
            RemoveCreateListeners();

            HideLoadingAnimation();

            uiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(errorCodes));
        }

        private void RemoveJoinListeners()
        {
            if(accountCallbacks != null) {
                this.accountCallbacks.OnJoinAllianceSuccessCallback.RemoveListener(OnJoinAllianceSuccessCallback);
                this.accountCallbacks.OnJoinAllianceFailureCallback.RemoveListener(OnJoinAllianceFailCallback);
            }
        }
        
        private void ShowLoadingAnimation()
        {
            loadingAnimation.SetActive(true);
        }

        private void HideLoadingAnimation()
        {
            // Unlike ShowLoadingAnimation, this tolerates a missing loadingAnimation reference.
            if (loadingAnimation != null) {
                loadingAnimation.SetActive(false);
            }
        }

        protected void OnDestroy()
        {
            // All three pairs are removed whichever request, if any, is pending.
            RemoveJoinListeners();
            RemoveLeaveListeners();
            RemoveCreateListeners();
        }
    }
}
