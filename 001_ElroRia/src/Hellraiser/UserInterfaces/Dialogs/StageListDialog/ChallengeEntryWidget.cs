/*
 * Fills one challenge row with its localized description, in which the challenge's amount and time
 * are substituted, and with one of three state markers.
 */
using ElroRia.UserInterface.Widgets;
using ElroRia.Hellraiser.Common.Factories;
using ElroRia.Hellraiser.Common.DataProviders;
using Core.Localization;
using ElroRia.Hellraiser.AdventureMode.Challenges.Controllers;
using UnityEngine;
using TMPro;


namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.StageListDialog
{
    public class ChallengeEntryWidget : Widget
    {
        [SerializeField]
        private TextMeshProUGUI txtChallengeDescription;
        [SerializeField]
        private GameObject imgCompleted;
        [SerializeField]
        private GameObject imgIncompleted;
        [SerializeField]
        private GameObject imgBullet;

        /// <summary>
        /// The {AMOUNT} and {TIME} placeholders in the localized text are replaced by the challenge
        /// values passed through Localize.Number; with no key, the row shows a plain message naming
        /// the challenge type.
        /// </summary>
        public void SetData(ChallengeState challengeState)
        {
            // localize string.
            if(!string.IsNullOrEmpty(challengeState.Challenge.LMTKey))
                txtChallengeDescription.text = Localize.Text(challengeState.Challenge.LMTKey, new System.Collections.Hashtable
                {
                    {"{AMOUNT}", Localize.Number(challengeState.Challenge.Amount, 0)},
                    {"{TIME}", Localize.Number(challengeState.Challenge.Time, 0)}
                });
            else
                txtChallengeDescription.text = "lmt string not setted for challenge: " + challengeState.Challenge.Type;

            // At most one marker is on, chosen by DisplayState: completed, incomplete or bullet;
            // any other state hides all three.
            imgCompleted.SetActive(challengeState.DisplayState == EChallengeDisplayState.Completed);
            imgIncompleted.SetActive(challengeState.DisplayState == EChallengeDisplayState.Incompleted);
            imgBullet.SetActive(challengeState.DisplayState == EChallengeDisplayState.Bullet);
        }
        
    }
}
