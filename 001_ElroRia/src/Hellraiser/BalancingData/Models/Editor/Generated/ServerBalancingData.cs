namespace ElroRia.Hellraiser.BalancingData.Models.Editor.Generated {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute("ServerRoot", Namespace="http://www.balancing.example/hellraiser", IsNullable=false)]
    public class ServerBalancingData {
        
        private BalancingServerVersionInfo versionInfoField;
        
        private System.Collections.Generic.List<BalancingCombination> combinationsField;
        
        private System.Collections.Generic.List<BalancingEnergy> energiesField;

        private System.Collections.Generic.List<BalancingAdventureModeWorld> adventureModeWorldsField;

        private System.Collections.Generic.List<BalancingAdventureModeStage> adventureModeStagesField;

        private System.Collections.Generic.List<BalancingSlotChance> slotChancesField;
        
        private System.Collections.Generic.List<BalancingShop> shopsField;
        
        private BalancingPvPModeGlobalsType balancingPvPModeGlobalsField;
        
        public ServerBalancingData() {
            this.balancingPvPModeGlobalsField = new BalancingPvPModeGlobalsType();
            this.shopsField = new System.Collections.Generic.List<BalancingShop>();
            this.slotChancesField = new System.Collections.Generic.List<BalancingSlotChance>();
            this.adventureModeStagesField = new System.Collections.Generic.List<BalancingAdventureModeStage>();
            this.adventureModeWorldsField = new System.Collections.Generic.List<BalancingAdventureModeWorld>();
            this.energiesField = new System.Collections.Generic.List<BalancingEnergy>();
            this.combinationsField = new System.Collections.Generic.List<BalancingCombination>();
            this.versionInfoField = new BalancingServerVersionInfo();
        }
        
        public BalancingServerVersionInfo versionInfo {
            get {
                return this.versionInfoField;
            }
            set {
                this.versionInfoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Combination", IsNullable=false)]
        public System.Collections.Generic.List<BalancingCombination> Combinations {
            get {
                return this.combinationsField;
            }
            set {
                this.combinationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Energy", IsNullable=false)]
        public System.Collections.Generic.List<BalancingEnergy> Energies {
            get {
                return this.energiesField;
            }
            set {
                this.energiesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("AdventureModeWorld", IsNullable = false)]
        public System.Collections.Generic.List<BalancingAdventureModeWorld> AdventureModeWorlds
        {
            get {
                return this.adventureModeWorldsField;
            }
            set {
                this.adventureModeWorldsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Stage", IsNullable=false)]
        public System.Collections.Generic.List<BalancingAdventureModeStage> AdventureModeStages {
            get {
                return this.adventureModeStagesField;
            }
            set {
                this.adventureModeStagesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("SlotChance", IsNullable=false)]
        public System.Collections.Generic.List<BalancingSlotChance> SlotChances {
            get {
                return this.slotChancesField;
            }
            set {
                this.slotChancesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Shop", IsNullable=false)]
        public System.Collections.Generic.List<BalancingShop> Shops {
            get {
                return this.shopsField;
            }
            set {
                this.shopsField = value;
            }
        }
        
        public BalancingPvPModeGlobalsType BalancingPvPModeGlobals {
            get {
                return this.balancingPvPModeGlobalsField;
            }
            set {
                this.balancingPvPModeGlobalsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingServerVersionInfo {
        
        private BalancingServerVersion versionField;
        
        private BalancingServerDate dateField;
        
        public BalancingServerVersionInfo() {
            this.dateField = new BalancingServerDate();
            this.versionField = new BalancingServerVersion();
        }
        
        public BalancingServerVersion version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public BalancingServerDate date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingServerVersion {
        
        private string valueField;
        
        public BalancingServerVersion() {
        }
        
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
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class PvPKFactor {
        
        private int startELOField;
        
        private bool startELOFieldSpecified;
        
        private int endELOField;
        
        private bool endELOFieldSpecified;
        
        private int kFactorField;
        
        private bool kFactorFieldSpecified;
        
        public PvPKFactor() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int startELO {
            get {
                return this.startELOField;
            }
            set {
                this.startELOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool startELOSpecified {
            get {
                return this.startELOFieldSpecified;
            }
            set {
                this.startELOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int endELO {
            get {
                return this.endELOField;
            }
            set {
                this.endELOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool endELOSpecified {
            get {
                return this.endELOFieldSpecified;
            }
            set {
                this.endELOFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int kFactor {
            get {
                return this.kFactorField;
            }
            set {
                this.kFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kFactorSpecified {
            get {
                return this.kFactorFieldSpecified;
            }
            set {
                this.kFactorFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class PvPLootGacha {
        
        private int lootGachaIDField;
        
        private bool lootGachaIDFieldSpecified;
        
        public PvPLootGacha() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lootGachaID {
            get {
                return this.lootGachaIDField;
            }
            set {
                this.lootGachaIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lootGachaIDSpecified {
            get {
                return this.lootGachaIDFieldSpecified;
            }
            set {
                this.lootGachaIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingPvPModeGlobalType {
        
        private PvPLootGacha globalGachaField;
        
        private System.Collections.Generic.List<PvPKFactor> kFactorDefinitionField;
        
        public BalancingPvPModeGlobalType() {
            this.kFactorDefinitionField = new System.Collections.Generic.List<PvPKFactor>();
            this.globalGachaField = new PvPLootGacha();
        }
        
        public PvPLootGacha GlobalGacha {
            get {
                return this.globalGachaField;
            }
            set {
                this.globalGachaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("KFactorDefinition")]
        public System.Collections.Generic.List<PvPKFactor> KFactorDefinition {
            get {
                return this.kFactorDefinitionField;
            }
            set {
                this.kFactorDefinitionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingPvPModeGlobalsType {
        
        private BalancingPvPModeGlobalType balancingPvPModeGlobalField;
        
        public BalancingPvPModeGlobalsType() {
            this.balancingPvPModeGlobalField = new BalancingPvPModeGlobalType();
        }
        
        public BalancingPvPModeGlobalType BalancingPvPModeGlobal {
            get {
                return this.balancingPvPModeGlobalField;
            }
            set {
                this.balancingPvPModeGlobalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingShopProduct {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int categoryIdField;
        
        private bool categoryIdFieldSpecified;
        
        private int currencyIdField;
        
        private bool currencyIdFieldSpecified;
        
        private int costField;
        
        private bool costFieldSpecified;
        
        private string lootGachasField;
        
        public BalancingShopProduct() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int categoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categoryIdSpecified {
            get {
                return this.categoryIdFieldSpecified;
            }
            set {
                this.categoryIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int currencyId {
            get {
                return this.currencyIdField;
            }
            set {
                this.currencyIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool currencyIdSpecified {
            get {
                return this.currencyIdFieldSpecified;
            }
            set {
                this.currencyIdFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int cost {
            get {
                return this.costField;
            }
            set {
                this.costField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool costSpecified {
            get {
                return this.costFieldSpecified;
            }
            set {
                this.costFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string lootGachas {
            get {
                return this.lootGachasField;
            }
            set {
                this.lootGachasField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingShopCategory {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private int indexField;
        
        private bool indexFieldSpecified;
        
        public BalancingShopCategory() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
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
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingShop {
        
        private BalancingShopCategory shopCategoryField;
        
        private System.Collections.Generic.List<BalancingShopProduct> shopProductField;
        
        public BalancingShop() {
            this.shopProductField = new System.Collections.Generic.List<BalancingShopProduct>();
            this.shopCategoryField = new BalancingShopCategory();
        }
        
        public BalancingShopCategory ShopCategory {
            get {
                return this.shopCategoryField;
            }
            set {
                this.shopCategoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ShopProduct")]
        public System.Collections.Generic.List<BalancingShopProduct> ShopProduct {
            get {
                return this.shopProductField;
            }
            set {
                this.shopProductField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingSlotGachaElement {
        
        private int chanceField;
        
        private bool chanceFieldSpecified;
        
        private ServerSlotType slotTypeField;
        
        private bool slotTypeFieldSpecified;
        
        public BalancingSlotGachaElement() {
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int chance {
            get {
                return this.chanceField;
            }
            set {
                this.chanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanceSpecified {
            get {
                return this.chanceFieldSpecified;
            }
            set {
                this.chanceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServerSlotType slotType {
            get {
                return this.slotTypeField;
            }
            set {
                this.slotTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slotTypeSpecified {
            get {
                return this.slotTypeFieldSpecified;
            }
            set {
                this.slotTypeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code", "3.4.0.32990")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.balancing.example/hellraiser")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.balancing.example/hellraiser", IsNullable=true)]
    public class BalancingSlotChance {
        
        private System.Collections.Generic.List<BalancingSlotGachaElement> slotGachaElementField;
        
        private ServerFactionType factionTypeField;
        
        private bool factionTypeFieldSpecified;
        
        private int starLevelField;
        
        private bool starLevelFieldSpecified;
        
        private int minSlotsField;
        
        private bool minSlotsFieldSpecified;
        
        private int maxSlotsField;
        
        private bool maxSlotsFieldSpecified;
        
        public BalancingSlotChance() {
            this.slotGachaElementField = new System.Collections.Generic.List<BalancingSlotGachaElement>();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("slotGachaElement")]
        public System.Collections.Generic.List<BalancingSlotGachaElement> slotGachaElement {
            get {
                return this.slotGachaElementField;
            }
            set {
                this.slotGachaElementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ServerFactionType FactionType {
            get {
                return this.factionTypeField;
            }
            set {
                this.factionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FactionTypeSpecified {
            get {
                return this.factionTypeFieldSpecified;
            }
            set {
                this.factionTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int starLevel {
            get {
                return this.starLevelField;
            }
            set {
                this.starLevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool starLevelSpecified {
            get {
                return this.starLevelFieldSpecified;
            }
            set {
                this.starLevelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int minSlots {
            get {
                return this.minSlotsField;
            }
            set {
                this.minSlotsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minSlotsSpecified {
            get {
                return this.minSlotsFieldSpecified;
            }
            set {
                this.minSlotsFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int maxSlots {
            get {
                return this.maxSlotsField;
            }
            set {
                this.maxSlotsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maxSlotsSpecified {
            get {
                return this.maxSlotsFieldSpecified;
            }
            set {
                this.maxSlotsFieldSpecified = value;
            }
        }
    }
}
