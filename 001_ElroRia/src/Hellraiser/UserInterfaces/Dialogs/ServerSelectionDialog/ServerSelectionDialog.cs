/*
 * Lets the player pick a server, a language and whether to skip the tutorial before connecting.
 * Awake creates the outgoing signals and fills the language dropdown. Initialize builds one
 * ServerEntryViewController per server name inside a ToggleGroup, and OnToggleChanged remembers
 * the selected row. OnConnect dispatches the chosen name and closes the dialog, while the chosen
 * language is published through Things under CHOSEN_LANGUAGE.
 */
using System.Collections.Generic;
using ElroRia.RockyCore.UserInterfaces.Views;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Localization.Config;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.Hellraiser.Net.Enums;
using UnityEngine.Serialization;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.ServerSelectionDialog
{
    public class ServerSelectionDialog : AViewController
    {
        [FormerlySerializedAs("ServerEntryPrefab")]
        [SerializeField]
        private GameObject serverEntryPrefab;

        [FormerlySerializedAs("ContentList")]
        [SerializeField]
        private Transform contentList;

        [SerializeField]
        private Dropdown languageSelection;

        [SerializeField]
        private AvailableLanguages availableLanguages;

        // settings
        [Header("Settings")]
        [SerializeField]
        private Toggle skipTutorialToggle;

        public Signal<string> OnConnectSignal { get; private set; }

        public Signal<bool> OnSkipTutorialChanged { get; private set; }

        /// <summary>
        /// A fixed object identity used as the binding key, so code holding this reference can look
        /// up the chosen culture code in Things.
        /// </summary>
        public static readonly object CHOSEN_LANGUAGE = new object();

        private ToggleGroup toggleGroup;

        /// <summary>
        /// Stays null until a row is switched on, and OnConnect does nothing while it is null.
        /// </summary>
        private ServerEntryViewController currentSelection;

        protected override void Awake()
        {
            base.Awake();
            OnConnectSignal = new Signal<string>();
            OnSkipTutorialChanged = new Signal<bool>();

            toggleGroup = contentList.GetComponent<ToggleGroup>();

            // Language list
            List<Dropdown.OptionData> languages = new List<Dropdown.OptionData>(availableLanguages.cultureCodes.Length);
            // Options are added in cultureCodes order, so a dropdown index is also an index into
            // cultureCodes, which OnLanguageSelected relies on.
            for (int i = 0; i < availableLanguages.cultureCodes.Length; i++)
            {
                string cultureCode = availableLanguages.cultureCodes[i];
                languages.Add(new Dropdown.OptionData(cultureCode));
            }

            languageSelection.options = languages;
            languageSelection.onValueChanged.AddListener(OnLanguageSelected);
            skipTutorialToggle.onValueChanged.AddListener(OnSkipTutorialValueChanged);
        }

        protected override void OnDestroy()
        {
            languageSelection.onValueChanged.RemoveListener(OnLanguageSelected);
            skipTutorialToggle.onValueChanged.RemoveListener(OnSkipTutorialValueChanged);
            base.OnDestroy();
        }

        private void OnLanguageSelected(int langIdx)
        {
            // An existing binding is removed first, so each selection replaces the previously
            // stored language.
            if (Things.Has<string>(CHOSEN_LANGUAGE))
            {
                Things.Unbind<string>(CHOSEN_LANGUAGE);
            }

            string selectedLanguage = availableLanguages.cultureCodes[langIdx];
            Things.Bind(selectedLanguage, CHOSEN_LANGUAGE);
        }

        public void Initialize(List<string> serverNames, string lastChosenServer, bool isSkipped)
        {
            UiManager.Close(Common.Enums.Generated.UiElementNames.BUSY_BLOCKER);

            // Once the tutorial has been skipped, the toggle is forced on and disabled so it
            // cannot be switched back. Setting isOn fires the listener added in Awake only when
            // the value actually changes.
            if (isSkipped)
            {
                skipTutorialToggle.isOn = true;
                skipTutorialToggle.enabled = false;
            }

             int adjacent = 0;
            for (int i = 0; i < serverNames.Count; i++)
            {
                string serverEntry = serverNames[i];
                GameObject newEntry = Instantiate(serverEntryPrefab);
                newEntry.transform.SetParent(contentList, false);

                var entryViewController = newEntry.GetComponent<ServerEntryViewController>();
                // The row whose name equals lastChosenServer is preselected, which through
                // ServerEntryViewController.Init sets currentSelection before the player touches
                // anything.
                entryViewController.Init(serverEntry, toggleGroup, OnToggleChanged, serverEntry.Equals(lastChosenServer));

                // Rows alternate between two background colours by position: rows 0, 2 and 4 get
                // the first colour, and rows 1 and 3 the second.
                entryViewController.Background.color = adjacent % 2 == 0 ? new Color(0.06666667f, 0.08627451f, 0.10980392f) : new Color(0.21568628f, 0.23529412f, 0.25490198f);
                adjacent++;
            }
        }

        private void OnToggleChanged(ServerEntryViewController sevc, bool enabled)
        {
            // In a ToggleGroup, switching rows turns the old row off and the new one on. Off
            // events are therefore ignored, and only the on event updates the selection.
            if (enabled)
            {
                currentSelection = sevc;
            }
        }


        // ui from unity

        public void OnConnect()
        {
            if (currentSelection == null)
            {
                return;
            }

            OnConnectSignal.Dispatch(currentSelection.ServerName);
            Close();
        }

        private void OnSkipTutorialValueChanged(bool enable)
        {
            OnSkipTutorialChanged.Dispatch(enable);
        }
    }
}
