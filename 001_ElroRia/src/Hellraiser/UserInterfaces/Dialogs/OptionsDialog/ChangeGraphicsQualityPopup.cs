/*
 * Confirmation popup for a graphics quality change: it sets the title and OK/Cancel buttons, and
 * picks a description by whether the requested level is above zero. OK passes that level back
 * through the caller's callback and then closes. The VO carries the level and callback into the
 * popup through Properties.
 */
using Core.Localization;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.RockyCore.UserInterfaces.VOs;
using System;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.OptionsDialog
{
    public class ChangeGraphicsQualityPopup : BaseConfirmationPopup<ChangeGraphicsQualityPopupVO>
    {
        #region Variables

        [SerializeField]
        private TextMeshProUGUI descriptionField;

        #endregion

        #region Methods

        public override void InitPopupView()
        {
            GetWidgetInstance<HeaderWidget>().Initialize(Localize.Text("changeGraphicSetting_dialog_title"));

            var okButton = GetButtonByContainerName("OkButton");
            okButton.onClick.AddListener(OnOkClick);
            okButton.text = Localize.Text("basic_dialog_ok");

            var cancelButton = GetButtonByContainerName("CancelButton");
            cancelButton.onClick.AddListener(Close);
            cancelButton.text = Localize.Text("basic_dialog_cancel");

            // Level 0, or any negative value, picks the low text; any positive level, such as 1 or
            // 2, picks the high text.
            if (Properties.QualityLevel > 0)
            {
                descriptionField.text = Localize.Text("changeGraphicSetting_dialog_description_high");
            }
            else
            {
                descriptionField.text = Localize.Text("changeGraphicSetting_dialog_description_low");
            }
        }

        /// <summary>
        /// The callback runs before Close, so the caller can apply the quality while the popup is
        /// still open; a null callback just closes.
        /// </summary>
        public void OnOkClick()
        {
            if (Properties.OnOkCallback != null)
            {
                Properties.OnOkCallback(Properties.QualityLevel);
            }

            Close();
        }

        #endregion
    }

    /// <summary>
    /// Read-only after construction; the popup reads both values through Properties.
    /// </summary>
    public class ChangeGraphicsQualityPopupVO : IViewPropertiesVO
    {
        public ChangeGraphicsQualityPopupVO(int qualityLevel, Action<int> onOkCallback)
        {
            QualityLevel = qualityLevel;
            OnOkCallback = onOkCallback;
        }

        public int QualityLevel { get; private set; }
        public Action<int> OnOkCallback { get; private set; }
    }
}
