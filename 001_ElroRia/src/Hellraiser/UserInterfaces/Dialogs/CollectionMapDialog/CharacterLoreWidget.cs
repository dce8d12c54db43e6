/*
 * Fills the lore tab with localized text chosen by collector ID and collection state. The header
 * uses the token lore_<id>_00. The body joins paragraphs lore_<id>_01 up to a count that depends
 * on the state, then may append a generic unlock hint.
 */
namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CollectionMapDialog
{
    using Common.Components.TabbedContent;
    using global::Core.Localization;
    using Net.Generated.CollectionMapCommon;
    using TMPro;
    using UnityEngine;

    public class CharacterLoreWidget : TabbedContentWidget
    {
        [Header("Widget Attributes")]
        [SerializeField]
        TextMeshProUGUI headerText;

        [SerializeField]
        TextMeshProUGUI loreText;

        public void Initialize(string collectorsID, CollectionMapEntryState heroState)
        {
            UpdateLore(collectorsID, heroState);
        }

        public void UpdateLore(string collectorsId, CollectionMapEntryState heroState)
        {
            SetHeader(collectorsId);
            SetLore(collectorsId, heroState);
        }

        private void SetHeader(string collectorsId)
        {
            string tkn = "lore_" + collectorsId + "_00";
            string unlockLore = Localize.Text(tkn);
            headerText.text = unlockLore;
        }

        private void SetLore(string collectorsId, CollectionMapEntryState heroState)
        {
            string storyLore = null;
            int unlockAmountToShow = 0;
            string unlockLore = null;
            // UNLOCKED and unlisted states show one paragraph plus the lore_unlock_0 hint. Both
            // owned states show two paragraphs plus lore_unlock_1. OWNED_AND_COMPLETED shows three
            // paragraphs with no hint.
            switch (heroState)
            {
                case CollectionMapEntryState.UNLOCKED:
                    {
                        unlockAmountToShow = 1;
                        unlockLore = Localize.Text("lore_unlock_0");
                        break;

                    }
                case CollectionMapEntryState.OWNED:
                case CollectionMapEntryState.OWNED_AND_PARTLY_COMPLETED:
                    {
                        unlockAmountToShow = 2;
                        unlockLore = Localize.Text("lore_unlock_1");
                        break;

                    }
                case CollectionMapEntryState.OWNED_AND_COMPLETED:
                    {
                        unlockAmountToShow = 3;
                        break;

                    }
                default:
                    {
                        unlockAmountToShow = 1;
                        unlockLore = Localize.Text("lore_unlock_0");
                        break;
                    }
            }

            // Tokens use two-digit numbers: three paragraphs read lore_<id>_01, _02 and _03, each
            // followed by a blank line. storyLore starts null, which string concatenation treats
            // as empty.
            for (int i = 1; i <= unlockAmountToShow; i++)
            {
                string loreTkn = "lore_" + collectorsId + "_" + i.ToString("D2");
                storyLore = storyLore + Localize.Text(loreTkn) + "\n" + "\n";
            }

            // Skipped for completed collectors, whose unlockLore stays null.
            if (!string.IsNullOrEmpty(unlockLore))
            {
                storyLore = storyLore + unlockLore;
            }

            loreText.text = storyLore;
        }
    }
}
