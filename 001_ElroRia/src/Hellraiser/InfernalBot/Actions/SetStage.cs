/*
 * Copies the configured difficulty, world and stage into the shared variables, but only when
 * AdventureModeModel reports that stage as unlocked. Otherwise the task fails and the shared
 * values stay as they were. It finishes within OnStart, so OnUpdate returns the result on the
 * first tick.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.General.Enums;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Combat")]
    [TaskDescription("Set Stage")]
    public class SetStage : BaseInjectableAction
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        public SharedInt Difficuty;
        public SharedInt StageID;
        public SharedInt WorldID;

        public int NewDifficuty;
        public int NewStageId;
        public int NewWorldId;

        public override void OnStart()
        {
            base.OnStart();

            // NewDifficuty is cast straight to EAdventureMapDifficulty, so it must hold a value of
            // that enum.
            StageAddress address = new StageAddress((EAdventureMapDifficulty)NewDifficuty, NewWorldId, NewStageId);
            Log(ELoggerLevel.LOG, "Difficuty = " + address.Difficulty + " :: World = " + address.WorldID + " :: Stage = " + address.StageID);

            if(this.AdventureModeModel.IsStageUnlock(address))
            {
                this.StageID.SetValue(address.StageID);
                this.WorldID.SetValue(address.WorldID);
                this.Difficuty.SetValue(address.Difficulty);
                this.currentStatus = TaskStatus.Success;
            }
            else
            {
                this.currentStatus = TaskStatus.Failure;
            }
        }
    }
}
