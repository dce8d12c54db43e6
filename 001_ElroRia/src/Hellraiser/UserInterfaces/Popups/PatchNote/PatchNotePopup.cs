/*
 * Shows the patch notes dialog: a header titled with the current client version and a close
 * action, and a description widget whose button opens an external page in a new browser tab.
 * Opening the dialog records the last-seen patch-notes value as 1000001, the value PatchNoteBadge
 * compares against to hide its marker, and saves preferences to the server.
 */
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.UserInterfaces.Common;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.Preferences.Enums;
using ElroRia.RockyCore.Preferences.Model;
using ElroRia.RockyCore.ProtobufNet.Commands;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.UserInterface.Widgets;
using UnityEngine;
using UnityEngine.UI;

namespace ElroRia.Hellraiser.UserInterfaces.Popups.PatchNote
{
    public class PatchNotePopup : AViewController
    {
        [Inject]
        public VersionsModel versionModel { get; set; }

        [Inject]
        public SavePreferencesOnServerPreServerSignal SavePreferences { get; set; }

        IAccountPreferenceModel preferenceModel;

        public override void Initialize()
        {
            preferenceModel = Things.Get<IAccountPreferenceModel>();

            base.Initialize();

            // The {CLIENT_VERSION} placeholder is filled from VersionsModel.
            string txtTitle = Localize.Text("patchnotes_dialog_title", new System.Collections.Hashtable { { "{CLIENT_VERSION}", versionModel.CurrentClientVersion } });
            GetWidgetInstance<HeaderWidget>().Initialize(txtTitle, Close);

            PatchNoteDescriptionWidget instance = GetWidgetInstance<PatchNoteDescriptionWidget>();
            instance.Init(Localize.Text("patchnotes_dialog_description"), Localize.Text("patchnotes_dialog_LinkToFacebookButtonText"), OnOpenFacebookPage);

            //We want to store that the player has seen this
            int lastSeenVersion = preferenceModel.GetInt(EPreferenceKey.LastPatchNotesSeen, 0);
            // The value is written and the save signal dispatched only when the stored value
            // differs, so reopening the dialog does not trigger another save.
            if(lastSeenVersion != 1000001)
            {
                preferenceModel.SetIntWithSync(EPreferenceKey.LastPatchNotesSeen, 1000001);
                SavePreferences.Dispatch();
            }
        }

        public void OnOkButtonClicked()
        {
            this.Close();
        }

        public void OnCancelButtonClicked()
        {
            Close();
        }

        /// <summary>
        /// Opens a fixed external page in a new browser tab through the WebGL helper.
        /// </summary>
        void OnOpenFacebookPage()
        {
            WebGLHelper.OpenURLNewTab("https://social.example/game-page");
        }
    }
}
