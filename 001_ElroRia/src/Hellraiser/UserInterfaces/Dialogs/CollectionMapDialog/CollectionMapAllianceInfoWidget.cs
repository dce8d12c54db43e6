/*
 * Fills a collection-map panel with one alliance's name, tag, crest, last-season ranking and
 * points, plus the player's season points. Clicks on its visit button go to an action the caller
 * supplies. Initialize does all of the work at once: it shows the panel, stores the action, writes
 * the texts, sets up the crest widget and the button, then moves the panel first among its
 * siblings.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using ElroRia.Hellraiser.UserInterfaces.Dialogs.AllianceInfoDialog;
    using ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance;
    using ElroRia.UserInterface.Widgets;
    using System;
    using TMPro;
    using UnityEngine;
    using UnityEngine.Events;

    public class CollectionMapAllianceInfoWidget : Widget
    {
        [SerializeField] private TextMeshProUGUI txtAllianceName;
        [SerializeField] private TextMeshProUGUI txtAllianceTag;
        [SerializeField] private TextMeshProUGUI txtAllianceLastSeasonRanking;
        [SerializeField] private TextMeshProUGUI txtAllianceLastSeasonPoints;
        [SerializeField] private TextMeshProUGUI txtPlayerSeasonPoints;

        private Action OnVisitAllianceCallback;

        public void Initialize(string pAllianceName, string pAllianceTag, AllianceCrestVO allianceCrest, string pAllianceLastSeasonRanking, string pAllianceLastSeasonPoints, string pPlayerSeasonPoints, Action pOnVisitAllianceCallback)
        {
            gameObject.SetActive(true);

            OnVisitAllianceCallback = pOnVisitAllianceCallback;

            txtAllianceName.text = pAllianceName;
            // The tag is shown with a leading '#', so a tag of ABC reads #ABC.
            txtAllianceTag.text = "#" + pAllianceTag;
            txtAllianceLastSeasonRanking.text = pAllianceLastSeasonRanking;
            txtAllianceLastSeasonPoints.text = pAllianceLastSeasonPoints;
            txtPlayerSeasonPoints.text = pPlayerSeasonPoints;

            GetWidgetInstance<AllianceCrestWidget>().Initialize(allianceCrest);

            var uiButton = GetButtonByContainerName("VisitAllianceButton");
            uiButton.text = global::Core.Localization.Localize.Text("alliance_manage_member_button_visit");
            uiButton.onClick.AddListener(OnClickVisitAlliance);

            transform.SetAsFirstSibling();
        }

        private void OnClickVisitAlliance()
        {
            // Uses the action stored by the latest Initialize call; with none stored, the click
            // does nothing.
            OnVisitAllianceCallback?.Invoke();
        }
    }
}
