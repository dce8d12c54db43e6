/*
 * Loads the balancing configuration from the "balancing" asset bundle and pushes it into the
 * game's models. LoadAndParseXML reads shared.xml with an XmlSerializer-based parser and
 * quests.json with JsonFx, and stores the generated bundle manifest on AssetBundleModel. It then
 * hands both parsed results to UpdateModels, which feeds each injected model in turn. Last, it
 * reports the end of balancing loading to tracking, so that event is sent only after every model
 * has been updated.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Gacha.Models;
using ElroRia.Hellraiser.Localization.Models;
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.SpecialOffers;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Versions.Models;
using ElroRia.RockyCore.AccountHandling.Models;
using Pathfinding.Serialization.JsonFx;
using Thread = System.Threading.Thread;
using UnityEngine;

namespace ElroRia.Hellraiser.BalancingData.Services
{
    using BalancingData = global::ElroRia.Hellraiser.BalancingData.Models.Generated.BalancingData;

    public class BalancingDataLoaderService
    {
        /// <summary>
        /// Every injected property below is used by LoadAndParseXML, so the container must set all
        /// of them before that method is called.
        /// </summary>
        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public VersionsModel VersionModel { get; set; }

        [Inject]
        public ActorsBalancingModel ActorsBalModel { get; set; }

        [Inject]
        public ConstantBalancingModel ConstantBalModel { get; set; }

        [Inject]
        public FusionsBalancingModel FusionsBalancingModel { get; set; }

        [Inject]
        public CombinationCostModel CombinationCostModel { get; set; }

        [Inject]
        public EvolutionBalancingModel EvolutionBalancingModel { get; set; }

        [Inject]
        public PlayerBalancingModel PlayerBalancingModel { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public CashModel  CashModel { get; set; }

        [Inject]
        public LootGatchaBalancingModel LootGatchaBalancingModel { get; set; }
        
        [Inject]
        public ActiveQuestManager ActiveQuestManager { get; set; }

        [Inject]
        public PvpStageBalancingModel PvpStageBalancingModel { get; set; }

        [Inject]
        public DivisionBalancingModel DivisionBalancingModel { get; set; }

        [Inject]
        public SpecialOffersModel SpecialOfferModel { get; set; }

        [Inject]
        public LocaModel LocaModel { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        /// <summary>
        /// Runs synchronously. Both text assets are deserialized and the manifest is stored before
        /// any model is touched, and an exception at any step stops the remaining steps, including
        /// the tracking call.
        /// </summary>
        public void LoadAndParseXML()
        {
            TextAsset asset = AssetBundleModel.Get<TextAsset>("shared.xml", "balancing");

            BalancingData data = ParseFile<BalancingData>(asset);
            
            TextAsset questsAsset = AssetBundleModel.Get<TextAsset>("quests.json", "balancing");

            // The as cast yields null rather than throwing when the deserialized object is not a
            // QuestBalancingWrapper.
            var questsDeserialized = JsonReader.Deserialize(questsAsset.text, typeof(QuestBalancingWrapper)) as QuestBalancingWrapper;

            //--- Loading generated asset bundle manifests
            GeneratedBundleManifest generatedAssetBundleManifest = AssetBundleModel.Get<GeneratedBundleManifest>("GeneratedAssetManifest", "characters_configs");
            AssetBundleModel.StoreGeneratedAssetBundleManifest(generatedAssetBundleManifest);

            UpdateModels(data, questsDeserialized);

            Things.Get<TrackingManager>().TrackClientFunnel(EClientFunnelStep.BALANCING_LOADING_END);
        }

        /// <summary>
        /// Creates a new XmlSerializer for T on every call, and the using block disposes the reader
        /// once deserialization finishes.
        /// </summary>
        private T ParseFile<T>(TextAsset asset) where T : class
        {
            T t;

            using (XmlTextReader xmlReader = new XmlTextReader(new StringReader(asset.text)))
            {
                // Namespace-aware reading lets XmlSerializer match elements that carry XML
                // namespaces declared in the document.
                xmlReader.Namespaces = true;
                // With no resolver set, references to external entities or DTDs in the text are
                // not fetched.
                xmlReader.XmlResolver = null;
                XmlSerializer reader = new XmlSerializer(typeof(T));
                t = reader.Deserialize(xmlReader) as T;
            }

            return t;
        }

        /// <summary>
        /// Writes the version number and date first. It then passes the whole BalancingData to most
        /// models, while tracking, special offers and localization receive only their own sections,
        /// and the quest manager gets the separately loaded quest list.
        /// </summary>
        private void UpdateModels(BalancingData data, QuestBalancingWrapper deserializedQuests)
        {
            VersionModel.BalancingSharedXMLVersion = data.versionInfo.version.value;
            VersionModel.BalancingSharedXMLDate = data.versionInfo.date.value;

            ActorsBalModel.UpdateData(data);
            ConstantBalModel.UpdateData(data);
            FusionsBalancingModel.UpdateData(data);
            CombinationCostModel.UpdateData(data);
            EvolutionBalancingModel.UpdateData(data);
            PlayerBalancingModel.UpdateData(data);
            EquipmentBalancingModel.UpdateData(data);
            LootGatchaBalancingModel.UpdateData(data);
            PvpStageBalancingModel.UpdateData(data);
            AccountDataModel.UpdateData(data);
            DivisionBalancingModel.UpdateData(data);
            CashModel.UpdateData(data);
            Things.Get<GachaItemModel>().UpdateData(data);
            Things.Get<TrackingManager>().UpdateData(data.General.Constants);
            SpecialOfferModel.UpdateData(data.PrimeDays);
            LocaModel.UpdateData(data.CurrencyTransitions);
            ActiveQuestManager.InitQuestBalancingData(deserializedQuests.quests);
        }
    }
}
