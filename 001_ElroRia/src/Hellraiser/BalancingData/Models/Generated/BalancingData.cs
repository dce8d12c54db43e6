namespace ElroRia.Hellraiser.BalancingData.Models.Generated {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute("Root", Namespace="http://www.elroria.com/hellraiser", IsNullable=false)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingData {
        
        private BalancingVersionInfo versionInfoField;
        
        private BalancingGeneral generalField;
        
        private System.Collections.Generic.List<BalancingActorLevel> actorLevelsField;
        
        private System.Collections.Generic.List<BalancingPlayerLevel> playerLevelsField;
        
        private System.Collections.Generic.List<BalancingFusion> fusionsField;
        
        private BalancingFusionBonuses fusionBonusesField;
        
        private System.Collections.Generic.List<BalancingFusionConstant> fusionConstantsField;
        
        private System.Collections.Generic.List<BalancingCombinationCost> combinationCostsField;
        
        private System.Collections.Generic.List<BalancingEvolution> evolutionsField;
        
        private System.Collections.Generic.List<BalancingCurrencyTransition> currencyTransitionsField;
        
        private System.Collections.Generic.List<BalancingResourceConversion> resourceConversionsField;
        
        private System.Collections.Generic.List<BalancingAllianceLanguageOption> allianceLanguageOptionsField;
        
        private System.Collections.Generic.List<BalancingAllianceMinInfamyThreshold> allianceMinInfamyThresholdsField;
        
        private System.Collections.Generic.List<AllianceName> balancingAllianceNamesField;
        
        private System.Collections.Generic.List<DivisionDefinition> divisionsField;
        
        private System.Collections.Generic.List<RankingRewardsMaster1Definition> master1RewardsField;
        
        private System.Collections.Generic.List<BalancingCurrency> currenciesField;
        
        private System.Collections.Generic.List<BalancingPrimeDay> primeDaysField;
        
        private System.Collections.Generic.List<BalancingLootGacha> lootGachasField;
        
        private System.Collections.Generic.List<BalancingLootGachaContainer> lootGachaContainersField;
        
        private System.Collections.Generic.List<PvPStage> pvPLevelsField;
        
        private System.Collections.Generic.List<BalancingAllianceRole> allianceRolesField;
        
        private System.Collections.Generic.List<SubDivisionDefinition> subDivisionsField;
        
        private System.Collections.Generic.List<BalancingEquipmentRarity> equipmentRaritiesField;
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityStat> equipmentAbilityStatsField;
        
        private System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> equipmentAbilityStartingLevelChancesField;
        
        private System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> equipmentAbilityMaxLevelChancesField;
        
        private System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> equipmentAbilitySlotCountChancesField;
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityUnlockChance> equipmentAbilityUnlockChancesField;
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityStarDifferenceToRank> equipmentAbilityStarDifferenceToRankIncreaseField;
        
        private System.Collections.Generic.List<BalancingEquipmentSlotLockCost> equipmentSlotLockCostsField;
        
        private System.Collections.Generic.List<BalancingEquipmentAbilityIdentifyCost> equipmentAbilityIdentifyCostsField;
        
        private System.Collections.Generic.List<BalancingActorFamilyCurrency> actorFamilyCurrenciesField;
        
        private System.Collections.Generic.List<BalancingActorTranscendenceProgress> actorTranscendenceProgressesField;
        
        private System.Collections.Generic.List<BalancingActorTranscendenceRequirement> actorTranscendenceRequirementsField;
        
        private System.Collections.Generic.List<BalancingActorChaosMergeTimer> actorChaosMergeTimersField;
        
        private System.Collections.Generic.List<BalancingActor> actorsField;
        
        private System.Collections.Generic.List<BalancingGachaItem> gachaItemsField;
        
        private System.Collections.Generic.List<BalancingEquipment> equipmentsField;

        public BalancingData() {
            this.equipmentsField = new System.Collections.Generic.List<BalancingEquipment>();
            this.gachaItemsField = new System.Collections.Generic.List<BalancingGachaItem>();
            this.actorsField = new System.Collections.Generic.List<BalancingActor>();
            this.actorChaosMergeTimersField = new System.Collections.Generic.List<BalancingActorChaosMergeTimer>();
            this.actorTranscendenceRequirementsField = new System.Collections.Generic.List<BalancingActorTranscendenceRequirement>();
            this.actorTranscendenceProgressesField = new System.Collections.Generic.List<BalancingActorTranscendenceProgress>();
            this.actorFamilyCurrenciesField = new System.Collections.Generic.List<BalancingActorFamilyCurrency>();
            this.equipmentAbilityIdentifyCostsField = new System.Collections.Generic.List<BalancingEquipmentAbilityIdentifyCost>();
            this.equipmentSlotLockCostsField = new System.Collections.Generic.List<BalancingEquipmentSlotLockCost>();
            this.equipmentAbilityStarDifferenceToRankIncreaseField = new System.Collections.Generic.List<BalancingEquipmentAbilityStarDifferenceToRank>();
            this.equipmentAbilityUnlockChancesField = new System.Collections.Generic.List<BalancingEquipmentAbilityUnlockChance>();
            this.equipmentAbilitySlotCountChancesField = new System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance>();
            this.equipmentAbilityMaxLevelChancesField = new System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance>();
            this.equipmentAbilityStartingLevelChancesField = new System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance>();
            this.equipmentAbilityStatsField = new System.Collections.Generic.List<BalancingEquipmentAbilityStat>();
            this.equipmentRaritiesField = new System.Collections.Generic.List<BalancingEquipmentRarity>();
            this.subDivisionsField = new System.Collections.Generic.List<SubDivisionDefinition>();
            this.allianceRolesField = new System.Collections.Generic.List<BalancingAllianceRole>();
            this.pvPLevelsField = new System.Collections.Generic.List<PvPStage>();
            this.lootGachaContainersField = new System.Collections.Generic.List<BalancingLootGachaContainer>();
            this.lootGachasField = new System.Collections.Generic.List<BalancingLootGacha>();
            this.primeDaysField = new System.Collections.Generic.List<BalancingPrimeDay>();
            this.currenciesField = new System.Collections.Generic.List<BalancingCurrency>();
            this.master1RewardsField = new System.Collections.Generic.List<RankingRewardsMaster1Definition>();
            this.divisionsField = new System.Collections.Generic.List<DivisionDefinition>();
            this.balancingAllianceNamesField = new System.Collections.Generic.List<AllianceName>();
            this.allianceMinInfamyThresholdsField = new System.Collections.Generic.List<BalancingAllianceMinInfamyThreshold>();
            this.allianceLanguageOptionsField = new System.Collections.Generic.List<BalancingAllianceLanguageOption>();
            this.resourceConversionsField = new System.Collections.Generic.List<BalancingResourceConversion>();
            this.currencyTransitionsField = new System.Collections.Generic.List<BalancingCurrencyTransition>();
            this.evolutionsField = new System.Collections.Generic.List<BalancingEvolution>();
            this.combinationCostsField = new System.Collections.Generic.List<BalancingCombinationCost>();
            this.fusionConstantsField = new System.Collections.Generic.List<BalancingFusionConstant>();
            this.fusionBonusesField = new BalancingFusionBonuses();
            this.fusionsField = new System.Collections.Generic.List<BalancingFusion>();
            this.playerLevelsField = new System.Collections.Generic.List<BalancingPlayerLevel>();
            this.actorLevelsField = new System.Collections.Generic.List<BalancingActorLevel>();
            this.generalField = new BalancingGeneral();
            this.versionInfoField = new BalancingVersionInfo();
        }
        
        public BalancingVersionInfo versionInfo {
            get {
                return this.versionInfoField;
            }
            set {
                this.versionInfoField = value;
            }
        }
        
        public BalancingGeneral General {
            get {
                return this.generalField;
            }
            set {
                this.generalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ActorLevel", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActorLevel> ActorLevels {
            get {
                return this.actorLevelsField;
            }
            set {
                this.actorLevelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PlayerLevel", IsNullable=false)]
        public System.Collections.Generic.List<BalancingPlayerLevel> PlayerLevels {
            get {
                return this.playerLevelsField;
            }
            set {
                this.playerLevelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Fusion", IsNullable=false)]
        public System.Collections.Generic.List<BalancingFusion> Fusions {
            get {
                return this.fusionsField;
            }
            set {
                this.fusionsField = value;
            }
        }
        
        public BalancingFusionBonuses FusionBonuses {
            get {
                return this.fusionBonusesField;
            }
            set {
                this.fusionBonusesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("FusionConstant", IsNullable=false)]
        public System.Collections.Generic.List<BalancingFusionConstant> FusionConstants {
            get {
                return this.fusionConstantsField;
            }
            set {
                this.fusionConstantsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CombinationCost", IsNullable=false)]
        public System.Collections.Generic.List<BalancingCombinationCost> CombinationCosts {
            get {
                return this.combinationCostsField;
            }
            set {
                this.combinationCostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Evolution", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEvolution> Evolutions {
            get {
                return this.evolutionsField;
            }
            set {
                this.evolutionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("CurrencyTransition", IsNullable=false)]
        public System.Collections.Generic.List<BalancingCurrencyTransition> CurrencyTransitions {
            get {
                return this.currencyTransitionsField;
            }
            set {
                this.currencyTransitionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ResourceConversion", IsNullable=false)]
        public System.Collections.Generic.List<BalancingResourceConversion> ResourceConversions {
            get {
                return this.resourceConversionsField;
            }
            set {
                this.resourceConversionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AllianceLanguageOption", IsNullable=false)]
        public System.Collections.Generic.List<BalancingAllianceLanguageOption> AllianceLanguageOptions {
            get {
                return this.allianceLanguageOptionsField;
            }
            set {
                this.allianceLanguageOptionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AllianceMinInfamyThreshold", IsNullable=false)]
        public System.Collections.Generic.List<BalancingAllianceMinInfamyThreshold> AllianceMinInfamyThresholds {
            get {
                return this.allianceMinInfamyThresholdsField;
            }
            set {
                this.allianceMinInfamyThresholdsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Names", IsNullable=false)]
        public System.Collections.Generic.List<AllianceName> BalancingAllianceNames {
            get {
                return this.balancingAllianceNamesField;
            }
            set {
                this.balancingAllianceNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Division", IsNullable=false)]
        public System.Collections.Generic.List<DivisionDefinition> Divisions {
            get {
                return this.divisionsField;
            }
            set {
                this.divisionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Master1Reward", IsNullable=false)]
        public System.Collections.Generic.List<RankingRewardsMaster1Definition> Master1Rewards {
            get {
                return this.master1RewardsField;
            }
            set {
                this.master1RewardsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Currency", IsNullable=false)]
        public System.Collections.Generic.List<BalancingCurrency> Currencies {
            get {
                return this.currenciesField;
            }
            set {
                this.currenciesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("PrimeDay", IsNullable=false)]
        public System.Collections.Generic.List<BalancingPrimeDay> PrimeDays {
            get {
                return this.primeDaysField;
            }
            set {
                this.primeDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LootGacha", IsNullable=false)]
        public System.Collections.Generic.List<BalancingLootGacha> LootGachas {
            get {
                return this.lootGachasField;
            }
            set {
                this.lootGachasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("LootGachaContainer", IsNullable=false)]
        public System.Collections.Generic.List<BalancingLootGachaContainer> LootGachaContainers {
            get {
                return this.lootGachaContainersField;
            }
            set {
                this.lootGachaContainersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("StageDefinition", IsNullable=false)]
        public System.Collections.Generic.List<PvPStage> PvPLevels {
            get {
                return this.pvPLevelsField;
            }
            set {
                this.pvPLevelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("AllianceRole", IsNullable=false)]
        public System.Collections.Generic.List<BalancingAllianceRole> AllianceRoles {
            get {
                return this.allianceRolesField;
            }
            set {
                this.allianceRolesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SubDivision", IsNullable=false)]
        public System.Collections.Generic.List<SubDivisionDefinition> SubDivisions {
            get {
                return this.subDivisionsField;
            }
            set {
                this.subDivisionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentRarity", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentRarity> EquipmentRarities {
            get {
                return this.equipmentRaritiesField;
            }
            set {
                this.equipmentRaritiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilityStat", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentAbilityStat> EquipmentAbilityStats {
            get {
                return this.equipmentAbilityStatsField;
            }
            set {
                this.equipmentAbilityStatsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilityStartingLevelChance", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> EquipmentAbilityStartingLevelChances {
            get {
                return this.equipmentAbilityStartingLevelChancesField;
            }
            set {
                this.equipmentAbilityStartingLevelChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilityMaxLevelChance", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> EquipmentAbilityMaxLevelChances {
            get {
                return this.equipmentAbilityMaxLevelChancesField;
            }
            set {
                this.equipmentAbilityMaxLevelChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilitySlotCountChance", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentSimpleAbilityChance> EquipmentAbilitySlotCountChances {
            get {
                return this.equipmentAbilitySlotCountChancesField;
            }
            set {
                this.equipmentAbilitySlotCountChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilityUnlockChance", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentAbilityUnlockChance> EquipmentAbilityUnlockChances {
            get {
                return this.equipmentAbilityUnlockChancesField;
            }
            set {
                this.equipmentAbilityUnlockChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Rank", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentAbilityStarDifferenceToRank> EquipmentAbilityStarDifferenceToRankIncrease {
            get {
                return this.equipmentAbilityStarDifferenceToRankIncreaseField;
            }
            set {
                this.equipmentAbilityStarDifferenceToRankIncreaseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SlotLockCost", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentSlotLockCost> EquipmentSlotLockCosts {
            get {
                return this.equipmentSlotLockCostsField;
            }
            set {
                this.equipmentSlotLockCostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("EquipmentAbilityIdentifyCost", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipmentAbilityIdentifyCost> EquipmentAbilityIdentifyCosts {
            get {
                return this.equipmentAbilityIdentifyCostsField;
            }
            set {
                this.equipmentAbilityIdentifyCostsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ActorFamilyCurrency", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActorFamilyCurrency> ActorFamilyCurrencies {
            get {
                return this.actorFamilyCurrenciesField;
            }
            set {
                this.actorFamilyCurrenciesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ActorTranscendenceProgress", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActorTranscendenceProgress> ActorTranscendenceProgresses {
            get {
                return this.actorTranscendenceProgressesField;
            }
            set {
                this.actorTranscendenceProgressesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ActorTranscendenceRequirement", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActorTranscendenceRequirement> ActorTranscendenceRequirements {
            get {
                return this.actorTranscendenceRequirementsField;
            }
            set {
                this.actorTranscendenceRequirementsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("ActorChaosMergeTimer", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActorChaosMergeTimer> ActorChaosMergeTimers {
            get {
                return this.actorChaosMergeTimersField;
            }
            set {
                this.actorChaosMergeTimersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Actor", IsNullable=false)]
        public System.Collections.Generic.List<BalancingActor> Actors {
            get {
                return this.actorsField;
            }
            set {
                this.actorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("GachaItem", IsNullable=false)]
        public System.Collections.Generic.List<BalancingGachaItem> GachaItems {
            get {
                return this.gachaItemsField;
            }
            set {
                this.gachaItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Equipment", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEquipment> Equipments {
            get {
                return this.equipmentsField;
            }
            set {
                this.equipmentsField = value;
            }
        }
    }
}
