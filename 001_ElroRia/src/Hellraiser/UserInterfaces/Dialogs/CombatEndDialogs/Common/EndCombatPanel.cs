/*
 * Sets up the top area of a combat end screen from EndCombatPanelVO. The stage title and the
 * energy, soft and hard currency widgets are each either shown and initialized or hidden. In PVP
 * the title is the opponent name taken from the level transition data; otherwise it is the world
 * and stage number followed by the stage's localized name.
 */
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.Hellraiser.Shop.Models;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums.Generated;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Energy;
using ElroRia.Hellraiser.Energy.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.AdventureMode.Commands;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Shop.VOs;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CombatEndDialogs.Common
{
    public class EndCombatPanel : AViewController<EndCombatPanelVO>
    {
        [SerializeField] protected TextMeshProUGUI txtStargeTitle;
        
        protected EnergyWidget _energyWidget;
        protected CurrencyWidget _softCurrencyWidget;
        protected CurrencyWidget _hardCurrencyWidget;

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public CashModel CashModel { get; set; }
        
        [Inject]
        public EnergyModel EnergyModel { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }
        
        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        public override void Initialize()
        {
            base.Initialize();

            // Only the text object is toggled; the title text below is still set when it is
            // hidden.
            txtStargeTitle.gameObject.SetActive(Properties.showStageTitle);
            
            _energyWidget = GetWidgetInstance<EnergyWidget>();
            if (Properties.showEnergy)
            {
                // Initialized for adventure mode energy only when shown; otherwise its parent is
                // deactivated and the widget is never initialized.
                _energyWidget.Initialize(AccountCallbacks, EnergyModel, UiManager, EEnergyType.AdventureMode);
            }
            else
            {
                _energyWidget.SetParentActive(false);
            }
            
            _softCurrencyWidget = GetWidgetByContainerName<CurrencyWidget>("SoftCurrencyContainer");
            if (Properties.showSoftCurrency)
            {
                // The soft and hard widgets differ only in the final argument, 1 here and 2 below.
                _softCurrencyWidget.Initialize(CashModel, UiManager, 1);
            }
            else
            {
                _softCurrencyWidget.SetParentActive(false);
            }
            
            _hardCurrencyWidget = GetWidgetByContainerName<CurrencyWidget>("HardCurrencyContainer");
            if (Properties.showHardCurrency)
            {
                _hardCurrencyWidget.Initialize(CashModel, UiManager, 2);
            }
            else
            {
                _hardCurrencyWidget.SetParentActive(false);
            }

            // Show title
            if (CombatModel.Mode == ECombatMode.PVP)
            {
                // GetData returns an object, which is cast to string only when it is not null;
                // otherwise the title keeps its current text.
                object guestName = LevelTransitionModel.GetData(ETransitionDataType.GuestName);

                if(guestName != null)
                {
                    txtStargeTitle.text = (string)guestName;
                }
            }
            else
            {
                StageAddress stageAddress = CombatModel.CombatVO.StageAddress;
                // The title is left unchanged when the combat has no stage address.
                if (stageAddress != null)
                {
                    // World and stage IDs are zero-based and shown from 1: WorldID 0 and StageID 4
                    // give <size=42>1›</size>5 followed by the localized title.
                    txtStargeTitle.text = "<size=42>" + (stageAddress.WorldID + 1) + "›</size>" + (stageAddress.StageID + 1) + " " + LocalizeHelper.StageTitle(stageAddress);
                }
            }
        }
    }
}
