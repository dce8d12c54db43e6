namespace ElroRia.Hellraiser.BalancingData.Models.Editor.Generated
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeStageEnemy {
        private int waveField;
        private bool waveFieldSpecified;
        private int actorIdField;
        private bool actorIdFieldSpecified;
        private int levelField;
        private bool levelFieldSpecified;
        private int fusionPointsField;
        private bool fusionPointsFieldSpecified;
        private int slotIndexField;
        private bool slotIndexFieldSpecified;
        private int lootGachaField;
        private bool lootGachaFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int wave {
            get {
                return this.waveField;
            }
            set {
                this.waveField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waveSpecified {
            get {
                return this.waveFieldSpecified;
            }
            set {
                this.waveFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int actorId {
            get {
                return this.actorIdField;
            }
            set {
                this.actorIdField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actorIdSpecified {
            get {
                return this.actorIdFieldSpecified;
            }
            set {
                this.actorIdFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool levelSpecified {
            get {
                return this.levelFieldSpecified;
            }
            set {
                this.levelFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int fusionPoints {
            get {
                return this.fusionPointsField;
            }
            set {
                this.fusionPointsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fusionPointsSpecified {
            get {
                return this.fusionPointsFieldSpecified;
            }
            set {
                this.fusionPointsFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int slotIndex {
            get {
                return this.slotIndexField;
            }
            set {
                this.slotIndexField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slotIndexSpecified {
            get {
                return this.slotIndexFieldSpecified;
            }
            set {
                this.slotIndexFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGacha {
            get {
                return this.lootGachaField;
            }
            set {
                this.lootGachaField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaSpecified {
            get {
                return this.lootGachaFieldSpecified;
            }
            set {
                this.lootGachaFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeStageWave {
        private int indexField;
        private bool indexFieldSpecified;
        private ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.FormationType formationTypeField;
        private bool formationTypeFieldSpecified;
        private int actorXpField;
        private bool actorXpFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexSpecified {
            get {
                return this.indexFieldSpecified;
            }
            set {
                this.indexFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.FormationType formationType {
            get {
                return this.formationTypeField;
            }
            set {
                this.formationTypeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formationTypeSpecified {
            get {
                return this.formationTypeFieldSpecified;
            }
            set {
                this.formationTypeFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int actorXp {
            get {
                return this.actorXpField;
            }
            set {
                this.actorXpField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool actorXpSpecified {
            get {
                return this.actorXpFieldSpecified;
            }
            set {
                this.actorXpFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Balancingchallenge {
        private ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.AdventureModeChallengeType typeField;
        private bool typeFieldSpecified;
        private string lmtKeyField;
        private int amountField;
        private bool amountFieldSpecified;
        private int timeField;
        private bool timeFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.AdventureModeChallengeType type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lmtKey {
            get {
                return this.lmtKeyField;
            }
            set {
                this.lmtKeyField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool amountSpecified {
            get {
                return this.amountFieldSpecified;
            }
            set {
                this.amountFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int time {
            get {
                return this.timeField;
            }
            set {
                this.timeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeSpecified {
            get {
                return this.timeFieldSpecified;
            }
            set {
                this.timeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeStage {
        private System.Collections.Generic.List<Balancingchallenge> challengeField;
        private System.Collections.Generic.List<BalancingAdventureModeStageWave> waveField;
        private System.Collections.Generic.List<BalancingAdventureModeStageEnemy> enemyField;
        private int worldField;
        private bool worldFieldSpecified;
        private int indexField;
        private bool indexFieldSpecified;
        private int difficultyField;
        private bool difficultyFieldSpecified;
        private bool bossField;
        private bool bossFieldSpecified;
        private int energyCostField;
        private bool energyCostFieldSpecified;
        private int tyrannyRewardField;
        private bool tyrannyRewardFieldSpecified;
        private string backgroundIdField;
        private int extraSoftCurrencyPercentageMinField;
        private bool extraSoftCurrencyPercentageMinFieldSpecified;
        private int extraSoftCurrencyPercentageMaxField;
        private bool extraSoftCurrencyPercentageMaxFieldSpecified;
        private int firstTimeLootField;
        private bool firstTimeLootFieldSpecified;
        public BalancingAdventureModeStage() {
            this.enemyField = new System.Collections.Generic.List<BalancingAdventureModeStageEnemy>();
            this.waveField = new System.Collections.Generic.List<BalancingAdventureModeStageWave>();
            this.challengeField = new System.Collections.Generic.List<Balancingchallenge>();
        }
        [System.Xml.Serialization.XmlElementAttribute("challenge")]
        public System.Collections.Generic.List<Balancingchallenge> challenge {
            get {
                return this.challengeField;
            }
            set {
                this.challengeField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Wave")]
        public System.Collections.Generic.List<BalancingAdventureModeStageWave> Wave {
            get {
                return this.waveField;
            }
            set {
                this.waveField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("Enemy")]
        public System.Collections.Generic.List<BalancingAdventureModeStageEnemy> Enemy {
            get {
                return this.enemyField;
            }
            set {
                this.enemyField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int world {
            get {
                return this.worldField;
            }
            set {
                this.worldField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool worldSpecified {
            get {
                return this.worldFieldSpecified;
            }
            set {
                this.worldFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool indexSpecified {
            get {
                return this.indexFieldSpecified;
            }
            set {
                this.indexFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int difficulty {
            get {
                return this.difficultyField;
            }
            set {
                this.difficultyField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool difficultySpecified {
            get {
                return this.difficultyFieldSpecified;
            }
            set {
                this.difficultyFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool boss {
            get {
                return this.bossField;
            }
            set {
                this.bossField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bossSpecified {
            get {
                return this.bossFieldSpecified;
            }
            set {
                this.bossFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int energyCost {
            get {
                return this.energyCostField;
            }
            set {
                this.energyCostField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool energyCostSpecified {
            get {
                return this.energyCostFieldSpecified;
            }
            set {
                this.energyCostFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int tyrannyReward {
            get {
                return this.tyrannyRewardField;
            }
            set {
                this.tyrannyRewardField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tyrannyRewardSpecified {
            get {
                return this.tyrannyRewardFieldSpecified;
            }
            set {
                this.tyrannyRewardFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string backgroundId {
            get {
                return this.backgroundIdField;
            }
            set {
                this.backgroundIdField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int extraSoftCurrencyPercentageMin {
            get {
                return this.extraSoftCurrencyPercentageMinField;
            }
            set {
                this.extraSoftCurrencyPercentageMinField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extraSoftCurrencyPercentageMinSpecified {
            get {
                return this.extraSoftCurrencyPercentageMinFieldSpecified;
            }
            set {
                this.extraSoftCurrencyPercentageMinFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int extraSoftCurrencyPercentageMax {
            get {
                return this.extraSoftCurrencyPercentageMaxField;
            }
            set {
                this.extraSoftCurrencyPercentageMaxField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool extraSoftCurrencyPercentageMaxSpecified {
            get {
                return this.extraSoftCurrencyPercentageMaxFieldSpecified;
            }
            set {
                this.extraSoftCurrencyPercentageMaxFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int firstTimeLoot {
            get {
                return this.firstTimeLootField;
            }
            set {
                this.firstTimeLootField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool firstTimeLootSpecified {
            get {
                return this.firstTimeLootFieldSpecified;
            }
            set {
                this.firstTimeLootFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingbossCollector {
        private string idField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingstarRewards {
        private int starsField;
        private bool starsFieldSpecified;
        private int lootGachaField;
        private bool lootGachaFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars {
            get {
                return this.starsField;
            }
            set {
                this.starsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starsSpecified {
            get {
                return this.starsFieldSpecified;
            }
            set {
                this.starsFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGacha {
            get {
                return this.lootGachaField;
            }
            set {
                this.lootGachaField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaSpecified {
            get {
                return this.lootGachaFieldSpecified;
            }
            set {
                this.lootGachaFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeWorld {
        private System.Collections.Generic.List<BalancingstarRewards> starRewardsField;
        private System.Collections.Generic.List<BalancingbossCollector> bossCollectorField;
        private int starsToUnlockField;
        private bool starsToUnlockFieldSpecified;
        public BalancingAdventureModeWorld() {
            this.bossCollectorField = new System.Collections.Generic.List<BalancingbossCollector>();
            this.starRewardsField = new System.Collections.Generic.List<BalancingstarRewards>();
        }
        [System.Xml.Serialization.XmlElementAttribute("starRewards")]
        public System.Collections.Generic.List<BalancingstarRewards> starRewards {
            get {
                return this.starRewardsField;
            }
            set {
                this.starRewardsField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("bossCollector")]
        public System.Collections.Generic.List<BalancingbossCollector> bossCollector {
            get {
                return this.bossCollectorField;
            }
            set {
                this.bossCollectorField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int starsToUnlock {
            get {
                return this.starsToUnlockField;
            }
            set {
                this.starsToUnlockField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starsToUnlockSpecified {
            get {
                return this.starsToUnlockFieldSpecified;
            }
            set {
                this.starsToUnlockFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingRefillCap {
        private int startPlayerLevelField;
        private bool startPlayerLevelFieldSpecified;
        private int endPlayerLevelField;
        private bool endPlayerLevelFieldSpecified;
        private int refillCapField;
        private bool refillCapFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int startPlayerLevel {
            get {
                return this.startPlayerLevelField;
            }
            set {
                this.startPlayerLevelField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startPlayerLevelSpecified {
            get {
                return this.startPlayerLevelFieldSpecified;
            }
            set {
                this.startPlayerLevelFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int endPlayerLevel {
            get {
                return this.endPlayerLevelField;
            }
            set {
                this.endPlayerLevelField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endPlayerLevelSpecified {
            get {
                return this.endPlayerLevelFieldSpecified;
            }
            set {
                this.endPlayerLevelFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int refillCap {
            get {
                return this.refillCapField;
            }
            set {
                this.refillCapField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refillCapSpecified {
            get {
                return this.refillCapFieldSpecified;
            }
            set {
                this.refillCapFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEnergy {
        private System.Collections.Generic.List<BalancingRefillCap> refillCapField;
        private ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.EnergySystemType energySystemTypeField;
        private bool energySystemTypeFieldSpecified;
        private int maximumField;
        private bool maximumFieldSpecified;
        private int refillIntervalSecondsField;
        private bool refillIntervalSecondsFieldSpecified;
        public BalancingEnergy() {
            this.refillCapField = new System.Collections.Generic.List<BalancingRefillCap>();
        }
        [System.Xml.Serialization.XmlElementAttribute("RefillCap")]
        public System.Collections.Generic.List<BalancingRefillCap> RefillCap {
            get {
                return this.refillCapField;
            }
            set {
                this.refillCapField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ElroRia.Hellraiser.BalancingData.Models.Editor.Generated.EnergySystemType energySystemType {
            get {
                return this.energySystemTypeField;
            }
            set {
                this.energySystemTypeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool energySystemTypeSpecified {
            get {
                return this.energySystemTypeFieldSpecified;
            }
            set {
                this.energySystemTypeFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maximum {
            get {
                return this.maximumField;
            }
            set {
                this.maximumField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximumSpecified {
            get {
                return this.maximumFieldSpecified;
            }
            set {
                this.maximumFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int refillIntervalSeconds {
            get {
                return this.refillIntervalSecondsField;
            }
            set {
                this.refillIntervalSecondsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refillIntervalSecondsSpecified {
            get {
                return this.refillIntervalSecondsFieldSpecified;
            }
            set {
                this.refillIntervalSecondsFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingCombination {
        private int starsField;
        private bool starsFieldSpecified;
        private int lootGachaIdField;
        private bool lootGachaIdFieldSpecified;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stars {
            get {
                return this.starsField;
            }
            set {
                this.starsField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starsSpecified {
            get {
                return this.starsFieldSpecified;
            }
            set {
                this.starsFieldSpecified = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGachaId {
            get {
                return this.lootGachaIdField;
            }
            set {
                this.lootGachaIdField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaIdSpecified {
            get {
                return this.lootGachaIdFieldSpecified;
            }
            set {
                this.lootGachaIdFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingServerDate {
        private string valueField;
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingPvPModeGlobalGacha {
        private PvPLootGacha gachaField;
        public BalancingPvPModeGlobalGacha() {
            this.gachaField = new PvPLootGacha();
        }
        public PvPLootGacha Gacha {
            get {
                return this.gachaField;
            }
            set {
                this.gachaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeStages {
        private System.Collections.Generic.List<BalancingAdventureModeStage> stageField;
        public BalancingAdventureModeStages() {
            this.stageField = new System.Collections.Generic.List<BalancingAdventureModeStage>();
        }
        [System.Xml.Serialization.XmlElementAttribute("Stage")]
        public System.Collections.Generic.List<BalancingAdventureModeStage> Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingCombinations {
        private System.Collections.Generic.List<BalancingCombination> combinationField;
        public BalancingCombinations() {
            this.combinationField = new System.Collections.Generic.List<BalancingCombination>();
        }
        [System.Xml.Serialization.XmlElementAttribute("Combination")]
        public System.Collections.Generic.List<BalancingCombination> Combination {
            get {
                return this.combinationField;
            }
            set {
                this.combinationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingEnergies {
        private System.Collections.Generic.List<BalancingEnergy> energyField;
        public BalancingEnergies() {
            this.energyField = new System.Collections.Generic.List<BalancingEnergy>();
        }
        [System.Xml.Serialization.XmlElementAttribute("Energy")]
        public System.Collections.Generic.List<BalancingEnergy> Energy {
            get {
                return this.energyField;
            }
            set {
                this.energyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingSlotChances {
        private System.Collections.Generic.List<BalancingSlotChance> slotChanceField;
        public BalancingSlotChances() {
            this.slotChanceField = new System.Collections.Generic.List<BalancingSlotChance>();
        }
        [System.Xml.Serialization.XmlElementAttribute("SlotChance")]
        public System.Collections.Generic.List<BalancingSlotChance> SlotChance {
            get {
                return this.slotChanceField;
            }
            set {
                this.slotChanceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingAdventureModeWorlds {
        private System.Collections.Generic.List<BalancingAdventureModeWorld> adventureModeWorldField;
        public BalancingAdventureModeWorlds() {
            this.adventureModeWorldField = new System.Collections.Generic.List<BalancingAdventureModeWorld>();
        }
        [System.Xml.Serialization.XmlElementAttribute("AdventureModeWorld")]
        public System.Collections.Generic.List<BalancingAdventureModeWorld> AdventureModeWorld {
            get {
                return this.adventureModeWorldField;
            }
            set {
                this.adventureModeWorldField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.elroria.com/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.elroria.com/hellraiser", IsNullable=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BalancingShops {
        private System.Collections.Generic.List<BalancingShop> shopField;
        public BalancingShops() {
            this.shopField = new System.Collections.Generic.List<BalancingShop>();
        }
        [System.Xml.Serialization.XmlElementAttribute("Shop")]
        public System.Collections.Generic.List<BalancingShop> Shop {
            get {
                return this.shopField;
            }
            set {
                this.shopField = value;
            }
        }
    }
}
