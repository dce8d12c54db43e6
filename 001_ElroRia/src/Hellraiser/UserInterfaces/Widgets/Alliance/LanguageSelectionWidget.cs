/*
 * Lets the user pick a language from a popover of flag entries. Initialize rebuilds one entry per
 * available language, loads each flag sprite from the asset bundle, and sets the main button to
 * the current language. The main button and every entry share OnButtonClicked. A different
 * language updates the main button and is reported through OnLanguageChanged. Every click toggles
 * the popover, so the main button opens it and picking an entry closes it.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class LanguageSelectionWidget : Widget
    {
        [SerializeField]
        private LanguageEntryView changeLanguageButton;
        [SerializeField]
        private LanguageEntryView languageEntryPrefab;
        [SerializeField]
        private GameObject languagePopoverGO;
        [SerializeField]
        private GameObject languagePopoverContentGO;

        public Action<string> OnLanguageChanged;

        private string currentLanguage;
        private List<LanguageEntryView> languageOptions;
        private Dictionary<string, Sprite> flagImages;

        public void Initialize(LocaModel locaModel, AssetBundleModel assetBundleModel)
        {
            flagImages = new Dictionary<string, Sprite>();
            currentLanguage = locaModel.CurrentLanguage;

            changeLanguageButton.Init(currentLanguage, true, OnButtonClicked);
            languagePopoverGO.SetActive(false);

            // Entries from an earlier Initialize are destroyed, so calling it again does not
            // double the list.
            if (languageOptions != null)
            {
                foreach (var option in languageOptions)
                {
                    Destroy(option.gameObject);
                }
            }
            languageOptions = new List<LanguageEntryView> ();
            var allLanguages = locaModel.GetAvailableLanguages();
            for (int i = 0; i < allLanguages.Length; ++i)
            {
                var entry = Instantiate(languageEntryPrefab);
                entry.Init(allLanguages[i], true, OnButtonClicked);

                var sprite = assetBundleModel.TryGet<Sprite>($"flag_{allLanguages[i]}", "loca_shared");
                // A missing flag is only logged; that entry gets no sprite and the language gets
                // no flagImages key.
                if(sprite == null)
                {
                    Debug.Log($"{allLanguages[i]} is missing flag asset");
                }
                else
                {
                    flagImages[allLanguages[i]] = sprite;
                    entry.UpdateLanguage(allLanguages[i], sprite);
                }

                languageOptions.Add(entry);
                entry.transform.SetParent(languagePopoverContentGO.transform, false);
            }

            UpdateCurrentLanguage();
        }

        private void OnButtonClicked(string pa)
        {
            if (currentLanguage != pa)
            {
                currentLanguage = pa;
                UpdateCurrentLanguage();
                if (OnLanguageChanged != null)
                {
                    OnLanguageChanged(pa);
                }
            }

            // Runs even when the same language is picked, so choosing the current one still closes
            // the popover.
            languagePopoverGO.SetActive(!languagePopoverGO.activeSelf);
        }

        private void UpdateCurrentLanguage()
        {
            // Languages without a flag fall back to the UpdateLanguage overload that takes no
            // sprite.
            if (flagImages.ContainsKey(currentLanguage))
            {
                changeLanguageButton.UpdateLanguage(currentLanguage, flagImages[currentLanguage]);
            }
            else
            {
                changeLanguageButton.UpdateLanguage(currentLanguage);
            }
        }
    }
}
