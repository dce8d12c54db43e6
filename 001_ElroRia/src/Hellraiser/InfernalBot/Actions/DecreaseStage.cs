/*
 * Moves the shared world and stage variables one stage back on normal difficulty, crossing into
 * the last stage of the previous world when needed. At the very first stage it fails without
 * changing them.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.SagaMap.Commands;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.AdventureMode.Controllers;
using ElroRia.Hellraiser.General.Enums;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskDescription("Decrease Stage")]
    [TaskCategory("InfernalBot/Combat")]
    public class DecreaseStage : BaseInjectableAction
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        public SharedInt StageID;
        public SharedInt WorldID;

        public override void OnStart()
        {
            base.OnStart();

            // The stage before, in this world or the last of the world before.
            StageAddress lPrevious = new StageAddress(EAdventureMapDifficulty.Normal, WorldID.Value, StageID.Value - 1);
            // Example: world 2, stage 0 gives stage -1, so the world becomes 1 and the stage
            // becomes that world's StageCount - 1, such as 9 for ten stages. At world 0, stage 0
            // the stage stays -1, and MoveTo receives null.
            if (lPrevious.StageID < 0 && lPrevious.WorldID > 0)
            {
                lPrevious.WorldID--;
                lPrevious.StageID = AdventureModeModel.GetWorldVO(lPrevious.Difficulty, lPrevious.WorldID).StageCount - 1;
            }
            MoveTo(lPrevious.StageID < 0 ? null : lPrevious);
        }

        private void MoveTo(StageAddress pAddress)
        {
            if (pAddress == null)
            {
                currentStatus = TaskStatus.Failure;
                return;
            }
            // Writing the shared variables lets later tasks in the tree read the new position.
            WorldID.Value = pAddress.WorldID;
            StageID.Value = pAddress.StageID;
            Log(ELoggerLevel.LOG, "World = " + pAddress.WorldID + " :: Stage = " + pAddress.StageID);
            currentStatus = TaskStatus.Success;
        }
    }
}
