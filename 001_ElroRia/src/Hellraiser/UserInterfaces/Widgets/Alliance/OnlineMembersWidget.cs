/*
 * Shows the number of online alliance members against the total and opens or closes the member
 * popover when clicked. Start fetches the popover widget instance and initializes it, so
 * UpdateMemberList depends on Start having already run. Each update after the first plays a short
 * punch-scale on the online icon.
 */
using System.Collections;
using System.Collections.Generic;

using Core.Localization;

using DG.Tweening;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.RockyCore.UserInterface.Components;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Net.Commands;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class OnlineMembersWidget : Widget
    {
        private OnlineMembersPopoverListWidget onlineMembersPopoverListWidget;

        [SerializeField] private TextMeshProUGUI txtMembersCount = null;

        [SerializeField] private Image iconOnline = null;

        Tweener iconTweener;
        private bool firstTime = true;

        private void Start()
        {
            onlineMembersPopoverListWidget = GetWidgetInstance<OnlineMembersPopoverListWidget>();
            onlineMembersPopoverListWidget.Initialize();
        }

        public void OnClick()
        {
            onlineMembersPopoverListWidget.gameObject.SetActive(!onlineMembersPopoverListWidget.gameObject.activeSelf);
        }

        public void UpdateMemberList(List<AllianceMemberVO> list, int totalMmembers)
        {
            // The localized text gets the online count as {Amount} and the full member count as
            // {Total}, for example 4 and 30.
            txtMembersCount.text = Localize.Text("alliance_chat_memberCount", new Hashtable(){{"{Amount}", list.Count}, {"{Total}", totalMmembers}});

            // The first update only clears the flag, so the icon does not pulse when the count
            // first appears.
            if (!firstTime)
            {
                // Kill(true) finishes the running punch and fires its OnComplete, so ResetIcon
                // restores the scale before the new punch starts.
                if (iconTweener != null)
                    iconTweener.Kill(true);

                // Punch of 0.3 in scale lasting 0.3 seconds, with vibrato 10 and elasticity 1;
                // ResetIcon runs when it ends.
                iconTweener =  iconOnline.rectTransform.DOPunchScale(new Vector3(0.3f, 0.3f, 0.3f), 0.3f, 10, 1.0f)
                    .OnComplete(ResetIcon);
            }
            else
            {
                firstTime = false;
            }

            onlineMembersPopoverListWidget.UpdateMemberList(list);
        }

        private void OnDestroy()
        {
            // Kill(false) stops the tween without completing it, so ResetIcon is not called while
            // the object is being destroyed.
            iconTweener.Kill(false);
        }

        private void ResetIcon()
        {
            // A null tweener tells the next update that no punch is running.
            iconTweener = null;
            iconOnline.rectTransform.localScale = Vector3.one;
        }
    }
}
