/*
 * Serializable status bar settings for a view: which currencies appear, which help panel opens,
 * the title key, and which buttons and bars show. The currency choice is stored as one flags enum
 * field. The serialization callbacks turn it into a list of integer currency IDs exposed as
 * CurrencyIdsToDisplay.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Enums;
using ElroRia.RockyCore.UserInterface.Editor;
using UnityEngine;

namespace ElroRia.RockyCore.UserInterfaces.Views
{
    [Serializable]
    public class BarDisplayInformationVO : ISerializationCallbackReceiver
    {
        [SerializeField]
        [EnumFlagAttributeAsButton]
        private ECurrencyToDisplay CurrenciesToDisplay;

        /// <summary>
        /// Unity does not serialize this private list, since it lacks SerializeField; it is rebuilt
        /// from CurrenciesToDisplay on every serialize and deserialize.
        /// </summary>
        private List<int> currencyIdsToDisplay = new List<int>();

        public bool IsBarVisible = true;
        public List<int> CurrencyIdsToDisplay
        {
            get { return currencyIdsToDisplay; }
        }

        public EHelpPanel HelpPanelToOpen;
        public bool ShowPatchNotesButton;
        public string TitleLocaKey;

        public bool ShowCollectionMapButton;
        public bool ShowSettingsButton;
        public bool ShowPlayerXpBar;

        /// <summary>
        /// Clears the list, then adds one ID per set flag in a fixed order, so each ID appears at
        /// most once and order follows the checks rather than selection. Example: SoftCurrency plus
        /// Omens gives [1, 21].
        /// </summary>
        public void OnAfterDeserialize()
        {
            currencyIdsToDisplay.Clear();

            if ((CurrenciesToDisplay & ECurrencyToDisplay.SoftCurrency) == ECurrencyToDisplay.SoftCurrency)
            {
                currencyIdsToDisplay.Add(1);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.HardCurrency) == ECurrencyToDisplay.HardCurrency)
            {
                currencyIdsToDisplay.Add(2);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.Omens) == ECurrencyToDisplay.Omens)
            {
                currencyIdsToDisplay.Add(21);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.AdventureModeEnergy) == ECurrencyToDisplay.AdventureModeEnergy)
            {
                currencyIdsToDisplay.Add(-1);
            }
        }

        /// <summary>
        /// Repeats the same rebuild so the list also matches after inspector edits, before Unity
        /// writes the object.
        /// </summary>
        public void OnBeforeSerialize()
        {
            currencyIdsToDisplay.Clear();

            if ((CurrenciesToDisplay & ECurrencyToDisplay.SoftCurrency) == ECurrencyToDisplay.SoftCurrency)
            {
                currencyIdsToDisplay.Add(1);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.HardCurrency) == ECurrencyToDisplay.HardCurrency)
            {
                currencyIdsToDisplay.Add(2);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.Omens) == ECurrencyToDisplay.Omens)
            {
                currencyIdsToDisplay.Add(21);
            }
            if ((CurrenciesToDisplay & ECurrencyToDisplay.AdventureModeEnergy) == ECurrencyToDisplay.AdventureModeEnergy)
            {
                currencyIdsToDisplay.Add(-1);
            }
        }
    }
}
