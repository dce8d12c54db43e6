/*
 * One row of an alliance list, showing the name, tag, member count against the limit, and the
 * crest. Awake wires the button once, and Initialize can run again on a reused row to replace its
 * data and click callback. A click passes the row's alliance data to that callback. OnDestroy
 * drops the callback and the button listeners.
 */
using ElroRia.Hellraiser.Account.Models;
using System;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.UserInterface.Widgets;
namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    class ShortAllianceInfoEntry : UIListEntry
    {
        [SerializeField] private TextMeshProUGUI allianceNameTextField = null;
        [SerializeField] private TextMeshProUGUI allianceTagTextField = null;
        [SerializeField] private TextMeshProUGUI memberCountTextField = null;
        [SerializeField] private Button button = null;

        private AllianceBasicDataVO allianceVo;
        private Action<AllianceBasicDataVO> onButtonClicked;

        protected override void Awake()
        {
            button.onClick.AddListener(OnClicked);
        }

        public void Initialize(AllianceBasicDataVO pInfo, Action<AllianceBasicDataVO> pOnButtonClicked, IconFactory pIconFactory, bool pShowTag = true)
        {
            allianceVo = pInfo;

            allianceNameTextField.text = allianceVo.Name;

            // With the debug flag on, the activity score follows the name, for example "Name(42)".
            if(AllianceModel.SHOW_ALLIANCE_ACTIVITY_SCORE_IN_UI_DEBUG)
                allianceNameTextField.text += "(" + allianceVo.ActivityScore + ")";

            // The tag text is written even when pShowTag hides it.
            allianceTagTextField.gameObject.SetActive(pShowTag);
            allianceTagTextField.text = "#" + allianceVo.Tag;
            // The member count is formatted as a ratio of current members to the member limit.
            memberCountTextField.text = LocalizeHelper.Ratio(allianceVo.MemberCount, allianceVo.MemberLimit);
            
            // The crest widget is created on the first Initialize only; later calls reuse it.
            if(GetWidgetInstance<AllianceCrestWidget>() == null)
                InstantiateWidgets(new System.Collections.Generic.List<WidgetHolder>());
            
            GetWidgetInstance<AllianceCrestWidget>().Initialize(allianceVo.AllianceCrest);

            onButtonClicked = pOnButtonClicked;
        }

        private void OnClicked()
        {
            // With no callback given, clicks do nothing.
            if(onButtonClicked != null)
                onButtonClicked(allianceVo);
        }

        public void SetActive(bool isActive)
        {
            gameObject.SetActive(isActive);
        }

        protected void OnDestroy()
        {
            onButtonClicked = null;
            button.onClick.RemoveAllListeners();
        }
    }
}
