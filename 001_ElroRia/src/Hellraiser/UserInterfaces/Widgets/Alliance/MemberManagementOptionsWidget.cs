/*
 * Shows a headed list of member-management options built from label keys, reusing entry objects.
 * Init hides and detaches all attached entries. AddField takes a detached entry or makes a new one
 * and attaches it under contentAnchor, and a tap on any entry reaches onOptionClicked. Having no
 * parent is what marks an entry as free, so without Init, AddField keeps adding rows beside the
 * old ones.
 */
using System.Collections.Generic;
using ElroRia.UserInterface.Widgets;
using UnityEngine.EventSystems;
using UnityEngine;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.LeaderboardDialog;
using ElroRia.Hellraiser.Net.Generated;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.Alliance
{
    public class MemberManagementOptionsWidget : Widget
    {
        [SerializeField]
        private MemberManagementOptionsEntry memberManagementEntryPrefab;

        [SerializeField]
        private TextMeshProUGUI headlineTxt;
        [SerializeField]
        private GameObject contentAnchor;

        /// <summary>
        /// Every entry ever created stays here; attached ones are visible options and detached ones
        /// wait for reuse.
        /// </summary>
        private List<MemberManagementOptionsEntry> entries = new List<MemberManagementOptionsEntry>();
        private System.Action<string> onOptionClicked;

        /// <summary>
        /// An entry's tap: the option's label key goes to the callback given to Init.
        /// </summary>
        internal void OnButtonClicked(string pa)
        {
            onOptionClicked?.Invoke(pa);
        }

        /// <summary>
        /// Hides every attached entry before new fields are added; pOnOptionClicked gets the label
        /// key of the option tapped.
        /// </summary>
        public void Init(string headerTxt, System.Action<string> pOnOptionClicked)
        {
            headlineTxt.text = headerTxt;
            onOptionClicked = pOnOptionClicked;

            for (int i = 0; i < entries.Count; i++)
            {
                if( entries[i].transform.parent != null )
                {
                    entries[i].gameObject.SetActive(false);
                    entries[i].transform.SetParent(null, false);
                }
            }
        }

        public void AddField(string locakey)
        {
            MemberManagementOptionsEntry entry = GetPrefab();
            entry.gameObject.SetActive(true);
            entry.Init(locakey );
            entry.transform.SetParent(contentAnchor.transform, false );
        }

        private MemberManagementOptionsEntry GetPrefab()
        {
            MemberManagementOptionsEntry prefab = null;
            for (int i = 0; i < entries.Count; i++)
            {
                // The first entry without a parent is reused. After Init with three pooled
                // entries, two AddField calls reuse the first two, and the third stays hidden and
                // detached.
                if (entries[i].transform.parent == null)
                {
                    prefab = entries[i];
                    break;
                }
            }

            if (prefab == null)
            {
                prefab = Instantiate(memberManagementEntryPrefab);
                entries.Add(prefab);
            }

            return prefab;
        }
    }
}
