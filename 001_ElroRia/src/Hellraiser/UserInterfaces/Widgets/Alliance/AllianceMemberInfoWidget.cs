/*
 * Fills one alliance member row with rank, name, role title, points and an online status text with
 * a coloured bubble, plus overlays that mark whether the row is the local player. Awake wires the
 * row and score buttons once; Initialize stores the member data, the two callbacks and the local
 * player id, then calls Populate. Clicks forward the stored member, and score clicks also pass the
 * score button's world position.
 */
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.UserInterface.Widgets;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class AllianceMemberInfoWidget : Widget
    {
        [SerializeField] [Header("Text fields")]
        private TextMeshProUGUI rankTextField;
        [SerializeField] private TextMeshProUGUI nameTextField;
        [SerializeField] private TextMeshProUGUI titleTextField;
        [SerializeField] private TextMeshProUGUI infamyPointsTextField;
        [SerializeField] private TextMeshProUGUI onlineStatusTextField;

        [SerializeField] [Header("Online Status")]
        private Image onlineStatusBubble;
        [SerializeField] private Color onlineColor;
        [SerializeField] private Color onlineInLast3Days;
        [SerializeField] private Color offlineSinceMoreThen3Days;

        [SerializeField] [Header("Button")]
        private Button button;
        
        [SerializeField] private Button scoreButton;
        
        [SerializeField] private GameObject selfOverlay;
        [SerializeField] private GameObject notSelfOverlay;
        
        private AllianceMemberVO memberData;
        private Action<AllianceMemberVO> OnClickCallback;
        private Action<AllianceMemberVO, Vector3> OnScoreClickCallback;
        private UUID myPlayerID;


        /// <summary>
        /// Wired in Awake rather than Initialize, so calling Initialize again adds no handlers; the
        /// callbacks are read at click time.
        /// </summary>
        protected void Awake()
        {
            button.onClick.AddListener(OnButtonClicked);
            scoreButton.onClick.AddListener(OnScoreButtonClicked);
        }

        public void Initialize(AllianceMemberVO pData, Action<AllianceMemberVO> pClickCallback, Action<AllianceMemberVO, Vector3> pScoreClickCallback, UUID pMyPlayerID)
        {
            this.memberData = pData;
            this.OnClickCallback = pClickCallback;
            this.OnScoreClickCallback = pScoreClickCallback;
            this.myPlayerID = pMyPlayerID;
            
            Populate();
        }

        private void OnButtonClicked()
        {
            OnClickCallback?.Invoke(memberData);
        }

        private void OnScoreButtonClicked()
        {
            OnScoreClickCallback?.Invoke(memberData, scoreButton.transform.position);
        }
        
        private void Populate()
        {
            rankTextField.text = Localize.Number(memberData.InfamyRankInAlliance);
            nameTextField.text = memberData.PlayerName;

            // The title key is built from the role id, e.g. RoleId 2 gives "alliance_rank_2".
            titleTextField.text = Localize.Text("alliance_rank_" + memberData.RoleId);
            
            // TimeSpan.Days counts whole days only, so 1.9 days gives 1.
            TimeSpan timeDelta = DateTime.Now.ToLocalTime() - memberData.LastLoginTime;
            
            // Online takes priority over last login. Traced: 2.5 days gives Days 2, an Amount of 2
            // and onlineInLast3Days; 4 days gives the offline colour; 1.2 days shows yesterday;
            // under a day shows today.
            if (memberData.IsOnline)
            {
                onlineStatusTextField.text = Localize.Text("alliance_member_status_online");
                onlineStatusBubble.color = onlineColor;
            }
            else if (timeDelta.Days >= 2)
            {
                onlineStatusTextField.text = Localize.Text("alliance_member_status_seen_less_than_X", new Hashtable { { "{Amount}", timeDelta.Days } });

                if (timeDelta.Days >= 3)
                {
                    onlineStatusBubble.color = offlineSinceMoreThen3Days;
                }
                else
                {
                    onlineStatusBubble.color = onlineInLast3Days;
                }
            }
            else if (timeDelta.Days >= 1)
            {
                onlineStatusTextField.text = Localize.Text("alliance_chat_date_yesturday");
                onlineStatusBubble.color = onlineInLast3Days;
            }
            else
            {
                onlineStatusTextField.text = Localize.Text("alliance_chat_date_today");
                onlineStatusBubble.color = onlineInLast3Days;
            }

            infamyPointsTextField.text = Localize.Number(memberData.AlliancePoints.TotalPoints);

            // The two overlays are always set opposite to each other.
            selfOverlay.SetActive(memberData.PlayerId == myPlayerID);
            
            notSelfOverlay.SetActive(!(memberData.PlayerId == myPlayerID));
        }
    }
}
