/*
 * Runs one adventure stage and records whether it was won. Control passes through four callbacks
 * in order. OnStart sends a start-stage cheat for the shared difficulty, world and stage, and a
 * cheat success dispatches the stage start. The level-loaded callback for the combat scene
 * subscribes to the end-of-combat answer and sets auto-skill, and that answer stores the victory
 * flag and ends the task with Success. Only a cheat error ends it with Failure, and while the task
 * runs each tick applies GameSpeed as the combat time scale.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using ElroRia.Hellraiser.SagaMap.Commands;
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Cheat.Commands;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Combat.Commands;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.Combat.Services;
using ElroRia.Hellraiser.Combat.Models;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskDescription("Moves to Combat Scene, do Auto Combat")]
    [TaskCategory("InfernalBot/Combat")]
    public class StartPvECombat : BaseInjectableAction
    {
        [Inject]
        public LevelLoadedCallback LevelLoadedCallback { get; set; }

        [Inject]
        public StartAdventureModeStageSignal StartAdventureModeStageSignal { get; set; }

        [Inject]
        public SwitchDoubleTimeSignal SwitchDoubleTimeSignal { get; set; }

        [Inject]
        public ICombatTimeService CombatTimeService { get; set; }

        [Inject]
        public CombatCallbacks CombatCallbacks { get; set; }

        [Inject]
        public CheatPreServerSignal CheatPreServerSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        [Inject]
        public CombatModel CombatModel { get; set; }

        public SharedInt Difficulty;
        public SharedInt WorldID;
        public SharedInt StageID;

        /// <summary>
        /// Applied on every tick while the task runs, so changing the shared value mid-combat takes
        /// effect on the next update.
        /// </summary>
        public SharedFloat GameSpeed = 1f;
        public bool useAutoSkill = true;
        /// <summary>
        /// Set from the combat result. The task succeeds on a loss as well, so later tasks must
        /// read this flag to know the outcome.
        /// </summary>
        public SharedBool WonLastCombat = false;

        private string cheatCode;

        public override void OnStart()
        {
            base.OnStart();

            this.currentStatus = TaskStatus.Running;

            this.GeneralCallbacks.CheatSuccessCallback.AddListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.AddListener(this.OnCheatFail);

            // Subscribed now because the combat scene loads only after the cheat succeeds and the
            // stage signal is handled.
            this.LevelLoadedCallback.AddListener(OnLevelLoaded);

            // The start-stage command name is followed by difficulty, world and stage, separated
            // by spaces. For example, difficulty 0, world 1 and stage 4 append " 0 1 4".
            this.cheatCode = Hellraiser.Net.Generated.Cheat.Cheats.CheatStartStage + " " + this.Difficulty.Value + " " + this.WorldID.Value + " " + this.StageID.Value;
            this.CheatPreServerSignal.Dispatch(this.cheatCode);
        }

        private void OnCheatSuccess()
        {
            StageAddress address = new StageAddress((EAdventureMapDifficulty)this.Difficulty.Value, this.WorldID.Value, this.StageID.Value);
            // The address is rebuilt from the same shared values used in the cheat; a zero
            // Currency is passed as the second argument.
            this.StartAdventureModeStageSignal.Dispatch(address, new Currency(0, 0));
        }

        private void OnCheatFail(string pError)
        {
            this.Log(ELoggerLevel.ERROR, "Error :: " + pError + " :: Cheatcode = (" + this.cheatCode + ")");
            this.currentStatus = TaskStatus.Failure;
        }

        private void OnLevelLoaded(string levelName)
        {
            // Only the scene named NewCombat starts the combat flow; loads of any other scene are
            // ignored.
            switch (levelName)
            {
                case "NewCombat":
                    this.OnCombatStarts();
                    break;
            }
        }

        private void OnCombatStarts()
        {
            this.Log(ELoggerLevel.LOG, "Combat Starts");

            // The end-of-combat listener is added only once the combat scene is loaded. The error
            // code in the answer is not inspected.
            this.CombatCallbacks.EndCombatServerAnswerCallback.AddListener(OnCombatEnded);
            this.Log(ELoggerLevel.LOG, "Set autoskill = " + this.useAutoSkill);
            this.CombatCallbacks.SwitchAutoSkillCallback.Dispatch(this.useAutoSkill);
        }

        private void OnCombatEnded(bool pIsVictory, ErrorCodes pError)
        {
            this.Log(ELoggerLevel.LOG, "Combat end :: Victory? :: " + pIsVictory);
            this.WonLastCombat.SetValue(pIsVictory);
            this.currentStatus = TaskStatus.Success;
        }

        public override TaskStatus OnUpdate()
        {
            // Once a callback sets Success or Failure, the next tick restores a time scale of 1
            // before returning the result, so the speed-up ends with the task.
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
            this.GeneralCallbacks.CheatSuccessCallback.RemoveListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.RemoveListener(this.OnCheatFail);
            this.CombatCallbacks.EndCombatServerAnswerCallback.RemoveListener(OnCombatEnded);
            this.LevelLoadedCallback.RemoveListener(this.OnLevelLoaded);
        }
    }
}
