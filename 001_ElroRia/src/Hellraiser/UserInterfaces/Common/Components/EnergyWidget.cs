/*
 * Shows the energy amount and the time remaining for one game mode, and opens the shop when
 * clicked. Initialize subscribes to the account's EnergyUpdatedCallback and also starts a
 * coroutine that redraws the same EnergyVO every second. Both paths go through SetEnergy, which
 * ignores VOs of other modes. OnDestroy stops the coroutine and removes the listener.
 */
using System.Collections;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.Hellraiser.Energy.VOs;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.RockyCore.UserInterface.Components;
using TMPro;
using UnityEngine;
using Core;
using Core.Localization;
using Localize = Core.Localization.Localize;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class EnergyWidget : BaseResourceWidget
    {
        [SerializeField]
        private TextMeshProUGUI txtEnergy;

        [SerializeField]
        private TextMeshProUGUI _txtTimeRemaining;

        private AccountCallbacks _accountCallbacks;

        private EnergyModel _energyModel;

        private EEnergyType _energyType;

        /// <summary>
        /// Only AdventureMode calls SetEnergy directly. For the other modes the coroutine does it
        /// at once, because StartCoroutine runs the loop up to its first yield before returning,
        /// provided TimeRemaining is at least 0.
        /// </summary>
        public void Initialize(AccountCallbacks pAcountCallbacks, EnergyModel pEnergyModel, UIManager uiManager, EEnergyType energyType)
        {
            _uiManager = uiManager;
            _accountCallbacks = pAcountCallbacks;
            _energyModel = pEnergyModel;
            _energyType = energyType;
            _accountCallbacks.EnergyUpdatedCallback.AddListener(SetEnergy);
            switch (energyType)
            {
                case EEnergyType.AdventureMode:
                    SetEnergy(_energyModel.AdventureModeEnergyVo);
                    StartCoroutine(CountEnergyTime(_energyModel.AdventureModeEnergyVo));
                    break;
                case EEnergyType.PvPMode:
                    StartCoroutine(CountEnergyTime(_energyModel.PvPEnergyVo));
                    break;
                case EEnergyType.TowerMode:
                    StartCoroutine(CountEnergyTime(_energyModel.TowerModeEnergyVo));
                    break;
            }
        }

        private void SetEnergy(EnergyVO energyVO)
        {
            // The callback is shared by all modes; only this widget's mode is shown.
            if (energyVO.Type != _energyType) return;
            // Fills the {AMOUNT} placeholder of the localized "basic_amount" text with the VO's
            // amount.
            Hashtable replacements = new Hashtable();
            replacements.Add("{AMOUNT}", energyVO.Amount);
            txtEnergy.text = Localize.Text("basic_amount", replacements);
            // A time of 0 or less shows no countdown text.
            _txtTimeRemaining.text = ((energyVO.TimeRemaining > 0) ? LocalizeHelper.Duration(energyVO.TimeRemaining) : string.Empty);
        }

        /// <summary>
        /// Polls the same VO object once per second and never changes TimeRemaining itself. It
        /// stops only when something else drives that value below zero, or when the widget is
        /// destroyed.
        /// </summary>
        private IEnumerator CountEnergyTime(EnergyVO energyVO)
        {
            while (energyVO.TimeRemaining >= 0)
            {
                SetEnergy(energyVO);
                yield return new WaitForSeconds(1f);
            }
        }

        public void OnClick()
        {
            // Energy widgets always open the shop with argument 2.
            OnShopOpenClick(2);
        }

        protected void OnDestroy()
        {
            StopAllCoroutines();
            if (_accountCallbacks != null)
            {
                _accountCallbacks.EnergyUpdatedCallback.RemoveListener(SetEnergy);
            }
        }
    }
}
