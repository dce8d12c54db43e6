/*
 * Shows a text block and one button, and forwards the press event of the button's
 * OpenInNewTabButton component to the action given to Init. Init must run before any press,
 * because the callback is stored only there.
 */
using System;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using TMPro;
using UnityEngine;
using WebGL.Plugins.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.PatchNote
{
    public class PatchNoteDescriptionWidget : Widget
    {
        [SerializeField]
        private TextMeshProUGUI text;

        private UIButton button;

        private Action Callback = null;

        public void Init( string textToDisplay, string buttonText, Action buttonAction)
        {
            Callback = buttonAction;
            button = GetButtonByContainerName("Button");
            button.text = buttonText;

            // The press comes from OpenInNewTabButton's OnPress, not from the UIButton's onClick.
            OpenInNewTabButton openInNewTabButton = button.GetComponent<OpenInNewTabButton>();
            openInNewTabButton.OnPress.AddListener(OnButtonPress); ;

            text.text = textToDisplay;
        }

        private void OnButtonPress()
        {
            Callback.Invoke();
        }
    }
}
