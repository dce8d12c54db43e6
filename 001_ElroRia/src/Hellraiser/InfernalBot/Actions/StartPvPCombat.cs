/*
 * Sets up a PvP fight against a single enemy wave built from the shared hero list, and records
 * whether the bot won. OnStart assembles a CombatVO: the player side comes from the current active
 * formation, and the enemy wave uses formationType with one blueprint per listed hero. It stores
 * this in CombatModel in PVP mode, labels the opponent for the level transition and dispatches
 * StartCombatSignal. From the loaded combat scene on, the flow matches the PvE action: auto-skill
 * is switched, the end-of-combat answer stores WonLastCombat and ends with Success, and GameSpeed
 * drives the time scale while running.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.VO;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Levels.Transition.Enums;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using ElroRia.Hellraiser.Net.VOs;
using UUID = ElroRia.Hellraiser.Net.VOs.UUID;
using ElroRia.Hellraiser.Net.Generated;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskDescription("Define an enemy team and starts a PvP match")]
    [TaskCategory("InfernalBot/Combat")]
    public class StartPvPCombat : BaseInjectableAction
    {
        [Inject]
        public ActorsBalancingModel ActorsBalancingModel { get; set; }

        [Inject]
        public LevelTransitionModel LevelTransitionModel { get; set; }

        [Inject]
        public CombatCallbacks CombatCallbacks { get; set; }

        [Inject]
        public LevelLoadedCallback LevelLoadedCallback { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        [Inject]
        public ICombatTimeService CombatTimeService { get; set; }

        [Inject]
        public HeroesInventoryModel HeroesInventoryModel { get; set; }

        [Inject]
        public StartCombatSignal StartCombatSignal { get; set; }

        public SharedHeroInfoVOList characters;

        public SharedFloat GameSpeed = 1f;
        /// <summary>
        /// The same seed value is given both to CombatModel and to the InitCombatConfigVO request.
        /// </summary>
        public SharedInt CombatSeed = 1;

        public bool useAutoSkill;
        public SharedBool WonLastCombat = false;

        public EFormationType formationType;

        public override void OnStart()
        {
            base.OnStart();

            this.currentStatus = TaskStatus.Running;

            this.LevelLoadedCallback.AddListener(OnLevelLoaded);

            CombatVO combat = new CombatVO();
            combat.PlayerTeam = this.HeroesInventoryModel.GetCurrentActiveFormation().Clone(true);

            combat.WavesVO = new List<WaveVO>();
            WaveVO waveVO = new WaveVO(this.formationType);

            // Each hero goes into the slot matching its list position, so three heroes fill slots
            // 0, 1 and 2, each with the blueprint ActorsBalancingModel returns for that hero's
            // info.
            for (int i = 0; i < this.characters.Value.Count; i++)
            {
                HeroInfoVO info = this.characters.Value[i].Value;
                ActorDataModel data = this.ActorsBalancingModel.GetBlueprint(info);
                waveVO.Formation.AddHero(i, data);
            }

            combat.WavesVO.Add(waveVO);
            this.CombatModel.SetCombatInfo(ECombatMode.PVP, combat, this.CombatSeed.Value, new UUID());
            // The opponent is labelled EnemyBot at level 1 for the transition; SetData returns the
            // model, so the calls chain.
            this.LevelTransitionModel.SetData(ETransitionDataType.GuestName, "EnemyBot").SetData(ETransitionDataType.GuestLvl, 1);

            InitCombatConfigVO request = new InitCombatConfigVO(this.CombatSeed.Value, new UUID());
            // No cheat is involved, unlike the PvE action. The combat scene load is awaited
            // through LevelLoadedCallback, which is subscribed above before this dispatch.
            this.StartCombatSignal.Dispatch(request);
        }

        private void OnLevelLoaded(string pLevel)
        {
            switch (pLevel)
            {
                case "NewCombat":
                    this.OnCombatStarts();
                    break;
            }
        }

        private void OnCombatStarts()
        {
            this.Log(ELoggerLevel.LOG, "Combat Starts");

            this.CombatCallbacks.EndCombatServerAnswerCallback.AddListener(OnCombatEnded);
            this.Log(ELoggerLevel.LOG, "Set autoskill = " + this.useAutoSkill);
            this.CombatCallbacks.SwitchAutoSkillCallback.Dispatch(this.useAutoSkill);
        }

        /// <summary>
        /// The error code is not inspected, and this is the only place that ends the task, always
        /// with Success; the outcome lives only in WonLastCombat.
        /// </summary>
        private void OnCombatEnded(bool pIsVictory, ErrorCodes pError)
        {
            this.Log(ELoggerLevel.LOG, "Combat end :: Victory? :: " + pIsVictory);
            this.WonLastCombat.SetValue(pIsVictory);
            this.currentStatus = TaskStatus.Success;
        }

        /// <summary>
        /// Same time-scale handling as the PvE action: GameSpeed while running, then 1 on the first
        /// tick after the result.
        /// </summary>
        public override TaskStatus OnUpdate()
        {
            if (this.currentStatus == TaskStatus.Running)
            {
                this.CombatTimeService.SetBaseTimeScale(this.GameSpeed.Value);
            }
            else
            {
                this.CombatTimeService.SetBaseTimeScale(1f);
            }

            return this.currentStatus;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            this.CombatCallbacks.EndCombatServerAnswerCallback.RemoveListener(OnCombatEnded);
            this.LevelLoadedCallback.RemoveListener(OnLevelLoaded);
        }
    }
}
