/*
 * Sends the single cheat command held in CheatCode and finishes with Success or Failure, depending
 * on which shared cheat callback answers. Listeners are added in OnStart and removed in OnEnd.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Cheat.Commands;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.General.Enums;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    [TaskCategory("InfernalBot/Cheat")]
    [TaskDescription("Cheat the game")]
    public class Cheat : BaseInjectableAction
    {
        public string CheatCode;

        [Inject]
        public CheatPreServerSignal CheatPreServerSignal { get; set; }

        [Inject]
        public GeneralCallbacks GeneralCallbacks { get; set; }

        public override void OnStart()
        {
            base.OnStart();

            this.currentStatus = TaskStatus.Running;

            // Listeners go in before the dispatch, so an answer raised during the dispatch is
            // caught. GeneralCallbacks is shared, so any cheat result raised while this task
            // listens sets its status.
            this.GeneralCallbacks.CheatSuccessCallback.AddListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.AddListener(this.OnCheatFail);

            this.CheatPreServerSignal.Dispatch(this.CheatCode);
        }

        private void OnCheatFail(string pError)
        {
            this.Log(ELoggerLevel.ERROR, "Error :: " + pError + "(" + this.CheatCode + ")");
            this.currentStatus = TaskStatus.Failure;
        }

        private void OnCheatSuccess()
        {
            this.Log(ELoggerLevel.LOG, "Success (" + this.CheatCode + ")");
            this.currentStatus = TaskStatus.Success;
        }

        public override void OnEnd()
        {
            base.OnEnd();
            this.GeneralCallbacks.CheatSuccessCallback.RemoveListener(this.OnCheatSuccess);
            this.GeneralCallbacks.CheatFailCallback.RemoveListener(this.OnCheatFail);
        }
    }
}
