/*
 * One stat row on a point-assignment screen. It shows the stat name, the base plus relic value,
 * the points assigned so far and the bonus those points give, with minus and plus buttons. Init
 * sets up the row and clones the actor, so previewing upgrades leaves the passed actor untouched.
 * Clicks change only the local count and call the owner's callback. The owner is expected to send
 * the new amounts back through UpdateData, which recomputes the bonus text and button states.
 */
using Core.Localization;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.UserInterfaces.Widgets;
using ElroRia.UserInterface.Widgets;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.CharacterPopups
{
    public class CharacterAssignPointsView : Widget
    {
        [SerializeField]
        private TextMeshProUGUI StatTxt;
        [SerializeField]
        private TextMeshProUGUI BaseValueTxt;
        [SerializeField]
        private TextMeshProUGUI ModValueTxt;
        [SerializeField]
        private TextMeshProUGUI SpentPointsTxt;

        private UIButton MinusBtn;
        private UIButton AddBtn;

        private Action _onChanged;

        private int _currentAmount;
        private int _pointsToSpend;

        private EActorStatType _statType;
        private ActorDataModel _actor;

        public CharacterAssignPointsView()
        {
        }

        public void Init(EActorStatType statType, ActorDataModel actor,  string nameTxt, int currentAmount, Action onChanged)
        {
            _statType = statType;
            _actor = actor.Clone();
            _currentAmount = currentAmount;
            _pointsToSpend = 0;
            _onChanged = onChanged;

            StatTxt.text = nameTxt;
            BaseValueTxt.text = Localize.Number(actor.GetBaseStatValue(statType) + actor.GetRelicStatValue(statType));
            ModValueTxt.text = string.Empty;
            SpentPointsTxt.text = Localize.Number(_currentAmount);

            MinusBtn = GetButtonByContainerName("MinusButtonContainer");
            MinusBtn.text = string.Empty;
            MinusBtn.onClick.AddListener(OnMinusClicked);

            AddBtn = GetButtonByContainerName("PlusButtonContainer");
            AddBtn.text = string.Empty;
            AddBtn.onClick.AddListener(OnAddClicked);

            UpdateButtonStates();
        }

        public void UpdateData(int currentAmount, int pointsToSpend)
        {
            _currentAmount = currentAmount;
            _pointsToSpend = pointsToSpend;

            _actor.SetUpgradePoints(_statType, _currentAmount);

            SpentPointsTxt.text = Localize.Number(_currentAmount);
            int statValue = _actor.GetUpgradeStatValue(_statType);
            // The bonus text is hidden when the upgrade value is zero or less.
            ModValueTxt.gameObject.SetActive(statValue > 0);
            ModValueTxt.text = "+"+ Localize.Number(_actor.GetUpgradeStatValue(_statType));

            UpdateButtonStates();
        }

        public int CurrentAmount
        {
            get { return _currentAmount; }
        }

        /// <summary>
        /// Resets the count without refreshing the spent-points or bonus text; those change on the
        /// next UpdateData.
        /// </summary>
        public void UnassignAll()
        {
            _currentAmount = 0;
            UpdateButtonStates();
        }

        /// <summary>
        /// The count is not clamped here; UpdateButtonStates disables minus at zero, and the
        /// callback runs right after so the owner can refresh.
        /// </summary>
        private void OnMinusClicked()
        {
            _currentAmount--;
            _onChanged();
        }

        private void OnAddClicked()
        {
            _currentAmount++;
            _onChanged();
        }

        /// <summary>
        /// Changes only the count and skips the callback; FinalizeAssignment calls it once
        /// afterwards, so several additions lead to a single refresh.
        /// </summary>
        public void AddPoints(int points)
        {
            _currentAmount += points;
        }

        public void FinalizeAssignment()
        {
            _onChanged();
        }

        /// <summary>
        /// Minus is enabled while points are assigned, and plus while unspent points remain; e.g.
        /// count 0 with 3 to spend enables only plus.
        /// </summary>
        private void UpdateButtonStates()
        {
            MinusBtn.interactable = _currentAmount > 0;
            AddBtn.interactable = _pointsToSpend > 0;
        }
    }
}
