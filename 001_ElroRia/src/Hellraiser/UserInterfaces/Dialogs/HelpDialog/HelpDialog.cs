/*
 * Shows the help book content for a chosen menu item. Initialize hands this dialog and the panel
 * type from HelpDialogVO to every HelpBookMenuCategory under it, and ShowItem is the entry point
 * for displaying an item. ShowItem sets the localized title and body, then shows one graphic under
 * graphicContainer. Graphics are instantiated once per prefab name, cached in helpGraphicsCache
 * and toggled active, so only the current one is visible.
 */
using System.Collections.Generic;
using Core.Localization;
using ElroRia.RockyCore.UserInterfaces.Views;
using TMPro;
using UnityEngine;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.HelpDialog
{
    public class HelpDialog : AViewController<HelpDialogVO>
    {
        [SerializeField]
        private HelpBookMenuCategory initialCategory;

        [SerializeField]
        private Transform graphicContainer;

        [SerializeField]
        private TextMeshProUGUI contentTitle;

        [SerializeField]
        private TextMeshProUGUI contentContent;

        private HelpBookMenuCategory[] allCategories;

        private Dictionary<string, GameObject> helpGraphicsCache;
        private GameObject currentGraphic;

        /// <summary>
        /// Categories are collected once here, so Initialize only reaches those that are children
        /// when the dialog wakes.
        /// </summary>
        protected override void Awake()
        {
            helpGraphicsCache = new Dictionary<string, GameObject>();
            allCategories = GetComponentsInChildren<HelpBookMenuCategory>();
        }

        public override void Initialize()
        {
            for (int i = 0; i < allCategories.Length; ++i)
            {
                // Each category gets this dialog, so it can call back into ShowItem with the
                // chosen item.
                allCategories[i].SetInfo(this, Properties.PanelType);
            }
        }

        public void ShowItem(HelpBookMenuItemVO pVO)
        {
            //Get the correct text info and show it
            contentTitle.text = Localize.Text(pVO.TitleLocaKey);
            contentContent.text = Localize.Text(pVO.ContentLocaKey);

            //Check to see if the graphic needs to be created
            //If it already exists in cache, then re-use it. Otherwise make the graphic, store it in cache and use it
            if (pVO.graphicPrefab == null)
            {
                // With no prefab the previous graphic is hidden, so the new text never appears
                // next to an unrelated picture.
                if (currentGraphic != null)
                {
                    currentGraphic.SetActive(false);
                }
                LoggerUtil.LogError(LoggerTags.Unassigned, "Prefab for Help Graphic was not set!");
                return;
            }

            GameObject graphicInstance;
            // The cache is keyed by prefab name, so prefabs that share a name reuse one instance.
            if (!helpGraphicsCache.TryGetValue(pVO.graphicPrefab.name, out graphicInstance))
            {
                graphicInstance = Instantiate(pVO.graphicPrefab);
                // Passing false keeps the prefab's local layout instead of its world position.
                graphicInstance.transform.SetParent(graphicContainer, false);

                helpGraphicsCache.Add(pVO.graphicPrefab.name, graphicInstance);
            }

            if (currentGraphic != null)
            {
                currentGraphic.SetActive(false);
            }

            currentGraphic = graphicInstance;
            currentGraphic.SetActive(true);
        }
    }
}
