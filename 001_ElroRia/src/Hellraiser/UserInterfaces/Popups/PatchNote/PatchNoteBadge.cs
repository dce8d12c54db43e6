/*
 * Shows a "new patch notes" marker on a button while the stored last-seen value is below 1000001
 * and hides it when the button is pressed. Before the value is read, a player who has not defeated
 * stage (Normal, 0, 0) gets it set to 1000001. As a result the badge appears only for players past
 * that stage who have not yet opened the patch notes.
 */
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.UserInterface.Widgets;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.PatchNote
{
    public class PatchNoteBadge : MonoBehaviour
    {
        [SerializeField]
        private GameObject _newPatchNotesBadge;

        IAccountPreferenceModel preferencesModel;

        protected void OnEnable()
        {
            preferencesModel = Things.Get<IAccountPreferenceModel>();

            /** This ensures that existing players who haven't seen the patchnotes yet can see them
            *   once the feature is live.
             */
            AdventureModeModel adventureModeModel = Things.Get<AdventureModeModel>();
            // Only the single line after this if is conditional; the read below runs either way.
            if(!adventureModeModel.IsStageDefeated(new StageAddress(ElroRia.Hellraiser.AdventureMode.Controllers.EAdventureMapDifficulty.Normal, 0, 0)))
            preferencesModel.SetIntWithSync(EPreferenceKey.LastPatchNotesSeen, 1000001);

            int lastSeenVersion = preferencesModel.GetInt(EPreferenceKey.LastPatchNotesSeen, 0);
            // For example, a missing value reads as 0 and shows the badge, while 1000001 hides it.
            bool showNewIndicator = lastSeenVersion < 1000001;
            _newPatchNotesBadge.SetActive(showNewIndicator);

            UIButton button = GetComponent<UIButton>();
            button.onClick.AddListener(OnButtonClick);
        }

        void OnButtonClick()
        {
            // Pressing hides the marker only on screen; PatchNotePopup is what stores the seen
            // value.
            _newPatchNotesBadge.SetActive(false);
        }
    }
}
