/*
 * Loads the advisor speech bubble settings asset from the asset bundle model when constructed, and
 * exposes its entries as a list for AdviserManager to search by trigger.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Factories;
using UnityEngine;

namespace ElroRia.Hellraiser.Advisor
{
    public class AdviserModel
    {
        public List<AdviserSpeechBubbleData> AdvisorData { get; private set; }


        public AdviserModel ()
        {
            LoadAdviserSpeechBubbleSettings ();
        }

        private void LoadAdviserSpeechBubbleSettings ()
        {
            string assetPath = ResourcePathGenerator.GetAdviserSpeechBubbleSettings ();
            AdviserSpeechBubbleSettings speechBubbleSettings = Things.Get<AssetBundleModel> ().
                                                                      Get<AdviserSpeechBubbleSettings> (assetPath);
            // When the asset is not found, AdvisorData stays null. Otherwise the entries are
            // copied into a new list, so changes to AdvisorData do not touch the loaded asset's
            // collection.
            if (speechBubbleSettings != null)
            {
                AdvisorData =
                    new List<AdviserSpeechBubbleData> (speechBubbleSettings.AdviserSpeechBubbleData);
            }
        }
    }
}
