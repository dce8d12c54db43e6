/*
 * One selectable language tile in the language grid. Init stores the ISO code and click callback,
 * sets the localized language name, and shows either the active or the disabled image. A click
 * passes the stored code to the callback.
 */
using ElroRia.Hellraiser.Localization.Helpers;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    using Button = UnityEngine.UI.Button;

    public class LanguageEntryView : MonoBehaviour
    {
        #region Variables

        [SerializeField]
        private Button languageButton;
        [SerializeField]
        private Image disableImage;
        [SerializeField]
        private Image activeImage;
        [SerializeField]
        private TextMeshProUGUI languageField;
        [SerializeField]
        private Image flagImage;

        private string languageCode;
        private Action<string> onClickCallback;

        #endregion

        #region Methods

        /// <summary>
        /// The label comes from converting the ISO code to a text id and localizing it; isActive
        /// makes exactly one of the two state images visible. The click listener is added here and
        /// removed in OnDestroy.
        /// </summary>
        public void Init(string langCode, bool isActive, Action<string> clickCallback)
        {
            languageCode = langCode;
            onClickCallback = clickCallback;

            SetLanguageText(languageCode);
            disableImage.enabled = !isActive;
            activeImage.enabled = isActive;
            
            languageButton.onClick.AddListener(OnClick);
        }

        /// <summary>
        /// Changes the code that later clicks report and refreshes the label, but leaves the active
        /// or disabled images as they are.
        /// </summary>
        public void UpdateLanguage(string langCode)
        {
            languageCode = langCode;
            SetLanguageText(languageCode);
        }

        /// <summary>
        /// The flag sprite is applied only when a flag image is assigned on this tile.
        /// </summary>
        public void UpdateLanguage(string langCode, Sprite image)
        {
            UpdateLanguage(langCode);
            if (flagImage != null)
            {
                flagImage.sprite = image;
            }
        }

        #endregion

        private void OnDestroy()
        {
            languageButton.onClick.RemoveListener(OnClick);
        }

        /// <summary>
        /// Text is in the currently loaded language, so it reflects the language active when this
        /// runs.
        /// </summary>
        private void SetLanguageText(string langCode)
        {
            string key = LanguageCodeConverters.ISOToTextID(langCode);
            languageField.text = global::Core.Localization.Localize.Text(key);
        }

        #region Events

        /// <summary>
        /// Reports the current languageCode, which UpdateLanguage may have changed since Init; a
        /// null callback ignores the click.
        /// </summary>
        private void OnClick()
        {
            if (onClickCallback != null)
            {
                onClickCallback(languageCode);
            }
        }

        #endregion
    }
}
