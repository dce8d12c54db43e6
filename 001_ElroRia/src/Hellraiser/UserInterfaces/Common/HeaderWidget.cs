/*
 * Shows a header's title and wires three optional header buttons, which are looked up by container
 * name through the base Widget. Each button gets its callback as a click listener, or is
 * deactivated when that callback is null. Initialize only deactivates buttons and never
 * reactivates them, and each call appends listeners rather than replacing them. UpdateTitle later
 * changes the text alone.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using ElroRia.UserInterface.Widgets;



namespace ElroRia.Hellraiser.UserInterfaces.Common
{
    public class HeaderWidget : Widget
    {
        [SerializeField]
        private TMPro.TextMeshProUGUI _headerTitle;

        /// <summary>
        /// Exposes the same text component that Initialize and UpdateTitle write to.
        /// </summary>
        public TMPro.TextMeshProUGUI TitleTextField
        {
            get { return _headerTitle; }
        }


        /// <summary>
        /// Passing only a title hides all three buttons, since every callback defaults to null.
        /// </summary>
        public void Initialize(string title, UnityAction onCloseClicked = null, UnityAction onBackClicked = null, UnityAction onHelpClicked = null)
        {
            _headerTitle.text = title;

            // Set listener to close button
            if (onCloseClicked != null)
            {
                // AddListener appends, so a repeated Initialize with a callback leaves this button
                // with two listeners.
                GetButtonByContainerName("CloseButton").onClick.AddListener(onCloseClicked);
            }
            else
            {
                GetButtonByContainerName("CloseButton").gameObject.SetActive(false);
            }

            // Set listener to back button
            if (onBackClicked != null)
            {
                GetButtonByContainerName("BackButton").onClick.AddListener(onBackClicked);
            }
            else
            {
                GetButtonByContainerName("BackButton").gameObject.SetActive(false);
            }

            // Set listener to help button
            if (onHelpClicked != null)
            {
                GetButtonByContainerName("HelpButton").onClick.AddListener(onHelpClicked);
            }
            else
            {
                GetButtonByContainerName("HelpButton").gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Leaves button listeners and visibility as Initialize set them.
        /// </summary>
        public void UpdateTitle( string pTitle )
        {
            _headerTitle.text = pTitle;
        }
    }
}
