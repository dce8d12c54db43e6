using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Commands.Alliance;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.UserInterfaces.Common.Components.TabbedContent;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.ErrorDialog;
using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
using ElroRia.RockyCore.AccountHandling.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog
{
    /// <summary>
    /// Tabbed dialog on one alliance: the info tab (join, apply, cancel or leave), the season
    /// ranking and the member list, whose rows open the member's options and points breakdown.
    /// Joining or leaving from the info tab closes it.
    /// </summary>
    public class AllianceInfoDialog : AViewController<AllianceInfoDialogVO>
    {
        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public SendProtoNetMessageSignal SendServerMessage { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        [Inject]
        public SpecialOffersModel SpecialOffersModel { get; set; }

        [SerializeField]
        private Transform memberListContainer;

        [SerializeField]
        private AllianceMemberInfoWidget memberEntryPrefab;

        private TabbedContentWidgetController tabbedContentHelper;

        public override void Initialize()
        {
            tabbedContentHelper = GetWidgetInstance<TabbedContentWidgetController>();

            AllianceInfoWidget lInfoWidget = tabbedContentHelper.GetWidgetInstance<AllianceInfoWidget>();
            lInfoWidget.Initialize(AccountCallbacks, SendServerMessage, AccountDataModel, Properties.AllianceBasicData, UiManager, Properties.ClickSource, false);
            lInfoWidget.OnJoinRequestSent += Close;
            lInfoWidget.OnLeftAlliance += Close;

            GetWidgetInstance<AllianceRankingInfoWidget>().Initialize(Properties.AllianceBasicData, SpecialOffersModel, OnRewardsClicked);

            // An applicant's own alliance may not be known yet: then there is no list to ask for.
            if (Properties.AllianceBasicData.DataBaseID != null)
            {
                AccountCallbacks.OnGetAllianceMembersSuccessCallback.AddListener(OnMembersLoaded);
                AccountCallbacks.OnGetAllianceMembersFailureCallback.AddListener(OnMembersFailed);
                SendServerMessage.Dispatch(GetAllianceMemberServerCommand.CreateRequest(Properties.AllianceBasicData.DataBaseID));
            }
        }

        private void OnRewardsClicked(Vector3 pPosition)
        {
            GetWidgetInstance<AllianceSeasonRewardsTierWidget>().Show(SpecialOffersModel.CurrentAllianceSeason.Tiers, pPosition);
        }

        private void OnMembersLoaded(List<AllianceMemberVO> pMembers)
        {
            RemoveMemberListeners();
            foreach (AllianceMemberVO lMember in pMembers)
            {
                AllianceMemberInfoWidget lEntry = Instantiate(memberEntryPrefab, memberListContainer, false);
                lEntry.Initialize(lMember, OnMemberClicked, OnMemberScoreClicked, AccountDataModel.ID);
            }
        }

        private void OnMembersFailed(ErrorCodes pError)
        {
            RemoveMemberListeners();
            UiManager.Show(UiElementNames.ERROR_POPUP, new ErrorPopupVO(pError));
        }

        /// <summary>
        /// Anyone may visit a member; promoting, demoting and kicking are offered in the player's
        /// own alliance as far as the player's role permits.
        /// </summary>
        private void OnMemberClicked(AllianceMemberVO pMember)
        {
            MemberManagementOptionsWidget lOptions = GetWidgetInstance<MemberManagementOptionsWidget>();
            lOptions.Init(pMember.PlayerName);
            lOptions.AddField("alliance_manage_member_button_visit");

            AllianceModel lAlliance = AccountDataModel.AllianceModel;
            if (pMember.PlayerId == AccountDataModel.ID || lAlliance.DataBaseID != Properties.AllianceBasicData.DataBaseID)
            {
                return;
            }
            if (lAlliance.HasPermission(PermissionType.ModifyMemberRole))
            {
                if (lAlliance.CanBePromoted(pMember.RoleId))
                {
                    lOptions.AddField("alliance_manage_member_button_promote");
                }
                if (lAlliance.CanBeDemoted(pMember.RoleId))
                {
                    lOptions.AddField("alliance_manage_member_button_demote");
                }
            }
            if (lAlliance.HasPermission(PermissionType.KickMember))
            {
                lOptions.AddField("alliance_manage_member_button_kick");
            }
        }

        private void OnMemberScoreClicked(AllianceMemberVO pMember, Vector3 pPosition)
        {
            GetWidgetInstance<TyrannyPointsBreakdownWidget>().Show(pMember.AlliancePoints, pPosition);
        }

        private void RemoveMemberListeners()
        {
            AccountCallbacks.OnGetAllianceMembersSuccessCallback.RemoveListener(OnMembersLoaded);
            AccountCallbacks.OnGetAllianceMembersFailureCallback.RemoveListener(OnMembersFailed);
        }

        /// <summary>
        /// A member list that arrives after the dialog is gone reaches no handler.
        /// </summary>
        protected override void OnDestroy()
        {
            if (AccountCallbacks != null)
            {
                RemoveMemberListeners();
            }
            base.OnDestroy();
        }
    }
}
