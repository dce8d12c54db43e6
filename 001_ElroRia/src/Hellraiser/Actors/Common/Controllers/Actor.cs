/*
 * Sets up an actor's GameObject for combat or preview. Init stores the actor's data and creates
 * its event callbacks, converter and controller. The post-construct step runs once the injected
 * services are set and loads per-character asset-bundle settings to build shadow, effect anchors,
 * animation controller and passive effects. Init must run before that step, since it uses the data
 * model, effects component and ActorController created there. Outside preview it also builds the
 * status bar and stat modifiers, applies equipment passives, refreshes health and announces the
 * spawn last. OnDestroy tears the controller down before the base teardown.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.AnimationHandling.Callbacks;
using ElroRia.Hellraiser.Actors.AnimationHandling.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.EffectsHandling;
using ElroRia.Hellraiser.Actors.EffectsHandling.Components;
using ElroRia.Hellraiser.Actors.EffectsHandling.VOs;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Feedback.Commands;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.FileLoading.Models.AssetBundles;
using ElroRia.Hellraiser.Helpers.Config;
using ElroRia.Hellraiser.Helpers.Extensions;
using ElroRia.Hellraiser.Helpers.Factories;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.SkillSystem;
using ElroRia.Hellraiser.SkillSystem.Enums;
using ElroRia.Hellraiser.Strange.Extensions;
using ElroRia.SimpleLogger;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers {

    public class Actor : Injectable {

        /// <summary>
        /// These are filled by injection before the [PostConstruct] method runs; Init itself reads
        /// none of them directly.
        /// </summary>
        [Inject]
        public IPoolModel PoolModel { get; set; }

        [Inject]
        public ICombatTimeService CombatTimeService { get; set; }

        [Inject]
        public AssetBundleModel AssetBundleModel { get; set; }

        [Inject]
        public EquipmentBalancingModel EquipmentBalancingModel { get; set; }

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel { get; set; }

        [Inject]
        public TextPopupSignal TextPopupSignal { get; set; }

        [Inject]
        public DamagePopupSignal DamagePopupSignal { get; set; }

        [Inject]
        public SkillPopupSignal SkillPopupSignal { get; set; }

        [Inject]
        public CombatCallbacks CombatCallbacks { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        /// <summary>
        /// Created in Init and later handed to the status controller, anim controller and spawn
        /// signal, so it has to exist before OnPostConstruct runs.
        /// </summary>
        public ActorController ActorController { get; private set; }

        /// <summary>
        /// Stays null for preview actors, because only the non-preview path creates it.
        /// </summary>
        public StatsModifierController StatsModifierController { get; private set; }

        public ActorDataModel actorDataModel { get; private set; }
        public SkillDatabase SkillDatabase { get; private set; }
        public SoundData actorSoundData { get; private set; }

        public AnimEventsCallbacks AnimEventsCallbacks { get; private set; }
        public AnimEventConverter AnimEventConverter { get; private set; }
        public ActorAnimController ActorAnimController { get; private set; }
        public EffectsManagerComponent EffectsManagerComponent { get; private set; }

        public EActorType ActorType { get; private set; }
        public int SlotID { get; private set; }

        /// <summary>
        /// Preview actors get visuals, animation and passive effects but skip the status bar,
        /// stats, equipment and the spawn signal.
        /// </summary>
        private bool isPreview = false;
        /// <summary>
        /// Only forwarded to ActorAnimController.Init; nothing else in this class reads it.
        /// </summary>
        private bool deflate = true;


        protected override void Awake() {
            base.Awake();
        }

        /// <summary>
        /// Stores the actor's identity and data and builds the objects later steps depend on.
        /// AnimEventConverter receives this actor, so the events it converts go out through the
        /// AnimEventsCallbacks created just before it.
        /// </summary>
        public void Init( EActorType type, ActorDataModel data, int slotID, SkillDatabase skillDB, bool pIsPreview = false, bool pDeflate = true ) {
            EffectsManagerComponent = gameObject.AddComponent<EffectsManagerComponent>();
            actorDataModel = data;
            ActorType = type;
            SlotID = slotID;
            SkillDatabase = skillDB;

            isPreview = pIsPreview;
            deflate = pDeflate;

            AnimEventsCallbacks = new AnimEventsCallbacks();
            AnimEventConverter = new AnimEventConverter( this );

            this.ActorController = new ActorController( this );
        }

        [PostConstruct]
        public void OnPostConstruct() {
            // Effect settings come from the shared "characters_configs" bundle via TryGet, while
            // shadow and anchor settings below use Get on the actor's own bundle path.
            var charVFXSettings = AssetBundleModel.TryGet<CharFxSettings>( ResourcePathGenerator.GetCharEffectsSettingsName( actorDataModel ), "characters_configs" );
            EffectsManagerComponent.Initialize( AssetBundleModel, charVFXSettings, this );

            // Anchors are prepared before InitPassiveVFX plays effects that name an anchor. The
            // anim controller needs the converter and controller made in Init.
            InitShadow();
            InitEffectAchors();
            InitAnimController();
            InitPassiveVFX();

            EffectsManagerComponent.AddFlipListener();

            if( !isPreview ) {

                // Created first because both the stat modifier controller and the health bar
                // update below use this same instance.
                var statusController = InitStatusController();
                StatsModifierController = new StatsModifierController( actorDataModel, statusController, this.EffectsManagerComponent );

                ActorController.OnPostConstruct();
                // Routes the controller's effect requests to the effects manager's normal
                // playback.
                ActorController.OnPlayEffect = EffectsManagerComponent.PlayNormalEffect;

                if( actorDataModel != null ) {
                    // Only non-null items are collected from the slots. A null slot list skips
                    // equipment passives entirely, while an empty list still calls
                    // InitPassiveEquipmentModifiers with no items.
                    List<EquipmentSlotVO> equipmentSlots = actorDataModel.EquipmentSlots;
                    List<EquipmentItemVO> equipmentOfActor = new List<EquipmentItemVO>();
                    if( equipmentSlots != null ) {
                        for( var i = 0; i < equipmentSlots.Count; i++ ) {
                            EquipmentItemVO equipmentItemVO = equipmentSlots[i].EquipmentItem;
                            if( equipmentItemVO != null )
                                equipmentOfActor.Add( equipmentItemVO );
                        }
                        ActorController.InitPassiveEquipmentModifiers( EquipmentBalancingModel, equipmentOfActor, SkillDatabase );
                    }
                }

                // Shows current Health against the total MaxHealth stat, so the bar already
                // matches the stats when the spawn signal fires.
                statusController.UpdateHealthBar( StatsModifierController.CombatStats.Health, StatsModifierController.CombatStats.GetStatTotalValue( EStatType.MaxHealth ) );

                // Always Keep the Spawnned call after PostInit.
                // Nothing should happen post Init during combat
                CombatCallbacks.ActorSpawnedCallback.Dispatch( ActorController );
            }
        }

        /// <summary>
        /// Requires a child named "Shadow" and attaches a ShadowComponent sized from this
        /// character's and star rating's anchor settings. If the configured reference bone is
        /// missing, an error is logged and the first child of the first Animator's transform is
        /// used instead.
        /// </summary>
        private void InitShadow() {
            var charShadowConfigsName = ResourcePathGenerator.GetCharAnchorSettingsName( actorDataModel );
            var charShadowBundlePath = ResourcePathGenerator.GetActorBundlePath( actorDataModel );
            CharacterAnchorSettings characterShadowSettings = AssetBundleModel.Get<CharacterAnchorSettings>( charShadowConfigsName, charShadowBundlePath );
            ShadowAnchorData shadowData = characterShadowSettings.GetShadowData( actorDataModel.CollectorID, actorDataModel.Stars );

            var shadow = transform.FindDeepChild( "Shadow" );
            var shadowComp = shadow.gameObject.AddComponent<ShadowComponent>();

            var referenceBone = transform.FindDeepChild( shadowData.ReferenceBoneName );
            if( referenceBone == null ) {
                LoggerUtil.LogError( LoggerTags.RESOURCE_LOADING, "Can't find the reference bone for shadow with name: " + shadowData.ReferenceBoneName + ". Character: " + actorDataModel.CollectorID + " star rating: " + actorDataModel.Stars + ". Will be used first from rig." );
                referenceBone = GetComponentInChildren<Animator>().transform.GetChild( 0 );
            }
            shadowComp.Init( referenceBone, shadowData.MinSize, shadowData.MaxSize );
        }

        /// <summary>
        /// For each effect anchor entry, attaches an UpdateAnchorRotationTransform to the named
        /// anchor, tracking its reference bone according to the entry's rotation and position
        /// flags. A missing anchor skips that entry. A missing reference bone is only logged, and
        /// the component is still initialised with a null bone. The sound data from the same
        /// settings is stored at the end.
        /// </summary>
        public void InitEffectAchors() {
            var charAnchorConfigsName = ResourcePathGenerator.GetCharAnchorSettingsName( actorDataModel );
            var charAnchorBundlePath = ResourcePathGenerator.GetActorBundlePath( actorDataModel );
            var anchorSettings = AssetBundleModel.Get<CharacterAnchorSettings>( charAnchorConfigsName, charAnchorBundlePath );
            var anchorData = anchorSettings.GetEffectAnchorData( actorDataModel.CollectorID, actorDataModel.Stars );

            for( int i = 0; i < anchorData.Count; i++ ) {
                var anchorDatum = anchorData[i];
                var referenceBone = transform.FindDeepChild( anchorDatum.ReferenceBoneName );
                if( referenceBone == null ) {
                    LoggerUtil.LogError( LoggerTags.EFFECTS, "There is no reference bone for effect anchor with name: " + anchorDatum.ReferenceBoneName );
                }

                var anchor = transform.FindDeepChild( anchorDatum.AnchorName );
                if( anchor == null ) {
                    LoggerUtil.LogError( LoggerTags.EFFECTS, "There is no anchor object for effect anchor with name: " + anchorDatum.AnchorName );
                    continue;
                }

                UpdateAnchorRotationTransform anchorRotationTransform = anchor.gameObject.AddComponent<UpdateAnchorRotationTransform>();
                anchorRotationTransform.Initialize( referenceBone, anchorDatum.IsUpdateRotation, anchorDatum.IsUpdatePosition, transform );
            }

            actorSoundData = anchorSettings.Sounds;
        }

        /// <summary>
        /// Adds ActorAnimController to the first Animator found among the children, passing it the
        /// controller and converter built in Init.
        /// </summary>
        private void InitAnimController() {
            var artConfigsName = ResourcePathGenerator.GetArtPrefabSettingsName( actorDataModel );
            var artPrefabSettings = AssetBundleModel.Get<ArtPrefabSettings>( artConfigsName, "characters_configs" );
            ArtCombatData artCombatData = artPrefabSettings.GetCombatData( actorDataModel.CollectorID );

            Animator anim = GetComponentInChildren<Animator>();

            ActorAnimController = anim.gameObject.AddComponent<ActorAnimController>();
            ActorAnimController.Init( this.ActorController, artCombatData, AnimEventConverter, ActorType, this.gameObject, isPreview, deflate );
        }

        /// <summary>
        /// Attached to the "Visuals" child and returned, so OnPostConstruct shares one instance
        /// between the stats controller and the health bar.
        /// </summary>
        private StatusController InitStatusController() {
            var visualTransform = transform.FindDeepChild( "Visuals" );
            StatusController statusController = visualTransform.gameObject.AddComponent<StatusController>();
            statusController.Init( this.ActorController, AssetBundleModel, PoolModel );
            return statusController;
        }

        /// <summary>
        /// Registers and plays each passive follow effect for this character and star rating, but
        /// only when FindEffectVO finds no effect under that name yet. A null list skips the loop.
        /// </summary>
        private void InitPassiveVFX() {
            var charAnchorConfigsName = ResourcePathGenerator.GetCharAnchorSettingsName( actorDataModel );
            var charAnchorBundlePath = ResourcePathGenerator.GetActorBundlePath( actorDataModel );
            var anchorSettings = AssetBundleModel.Get<CharacterAnchorSettings>( charAnchorConfigsName, charAnchorBundlePath );
            var vfxData = anchorSettings.PassiveFollowVFXData( actorDataModel.CollectorID, actorDataModel.Stars );
            if( vfxData != null ) {
                for( int i = 0; i < vfxData.Count; i++ ) {
                    EffectVO vfxLoadingInfo = EffectsManagerComponent.FindEffectVO( vfxData[i].vfxName );
                    if( vfxLoadingInfo == null ) {
                        EffectVO passiveEffectVO = new EffectVO {
                            eventName = vfxData[i].vfxName,
                            staysAtStartingPosition = false,
                            OffsetPositionFromRoot = new Vector3( 0, 0, 0 ),
                            effectObjectPath = vfxData[i].vfxName,
                            anchorName = vfxData[i].AnchorName,
                            isPassive = true
                        };
                        EffectsManagerComponent.TryAddEffectVO( passiveEffectVO );
                        EffectsManagerComponent.PlayNormalEffect( vfxData[i].vfxName );
                    }
                }
            }
            // Any overpower level above zero registers and plays the overpower effect at
            // "ref_CenterAnchor". Unlike the loop above, this goes straight to TryAddEffectVO
            // without a FindEffectVO check.
            if( actorDataModel.GetLevel( ELevelLikeThing.OVERPOWER ) > 0 ) {
                EffectVO effectVO = new EffectVO {
                    anchorName = "ref_CenterAnchor",
                    eventName = EffectsHelper.OverpowerEffectPrefabName,
                    staysAtStartingPosition = false,
                    OffsetPositionFromRoot = Vector3.zero,
                    effectObjectPath = EffectsHelper.OverpowerEffectPrefabName,
                    isPassive = true
                };
                EffectsManagerComponent.TryAddEffectVO( effectVO );
                EffectsManagerComponent.PlayNormalEffect( EffectsHelper.OverpowerEffectPrefabName );
            }
        }

        public void PlayWinAnimation() {
            this.ActorController.PlayWinAnimation();
        }

        /// <summary>
        /// ActorController is null when Init never ran, so it is destroyed only if present, and
        /// before the base teardown.
        /// </summary>
        protected override void OnDestroy() {
            if( this.ActorController != null ) {
                this.ActorController.Destroy();
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Returns the GameObject's name, which is what Unity reports as name for any component.
        /// </summary>
        public override string ToString() {
            return this.name;
        }
    }
}
