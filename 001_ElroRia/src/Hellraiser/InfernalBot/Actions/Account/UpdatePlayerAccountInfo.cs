/*
 * Behaviour-tree action that renames the current account by appending a random number to its
 * present name, then waits for the server's answer. The success and fail listeners are added in
 * OnStart and removed in OnEnd. A success ends the task with Success. Each failure logs the error
 * and sends another rename with a fresh random suffix, so this task never sets Failure itself.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.BalancingData.Models;
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.Hellraiser.InfernalBot.Actions;
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.VOs;
using ElroRia.RockyCore.AccountHandling.Models;
using System;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Account
{
    [TaskCategory("InfernalBot/Account")]
    [TaskDescription("Update Player Account Info")]
    public class UpdatePlayerAccountInfo : BaseInjectableAction
    {
        private string newName;

        [Inject]
        public UpdateAccountDataPreServerSignal UpdateAccountDataPreServerSignal { get; set; }

        [Inject]
        public AccountCallbacks AccountCallbacks { get; set; }

        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void OnStart()
        {
            base.OnStart();

            this.AccountCallbacks.UpdateAccountDataSuccessCallback.AddListener(this.OnUpdateAccountSuccess);
            this.AccountCallbacks.UpdateAccountDataFailCallback.AddListener(this.OnUpdateAccountFail);

            this.UpdateAccountInfo();

            this.currentStatus = TaskStatus.Running;
        }

        private void UpdateAccountInfo()
        {
            // UnityEngine.Random.value is a float between 0 and 1, so a name "Bot" becomes
            // something like "Bot0.4271". Each call starts again from the name in
            // AccountDataModel, not from the previous attempt.
            this.newName = this.AccountDataModel.AccountDataVo.Name + UnityEngine.Random.value;
            this.UpdateAccountDataPreServerSignal.Dispatch(this.newName);
        }

        private void OnUpdateAccountSuccess()
        {
            BotLogger.Log(ELoggerLevel.LOG, " -- Updated account data :: Name = " + this.newName);
            this.currentStatus = TaskStatus.Success;
        }

        /// <summary>
        /// Retries at once with a new suffix; newName is overwritten, so the success log reports
        /// the last attempted name.
        /// </summary>
        private void OnUpdateAccountFail(ErrorCodes pError)
        {
            BotLogger.Log(ELoggerLevel.ERROR, " -- " + pError + " :: Name = " + this.newName);
            this.UpdateAccountInfo();
        }

        public override void OnEnd()
        {
            base.OnEnd();

            this.AccountCallbacks.UpdateAccountDataSuccessCallback.RemoveListener(this.OnUpdateAccountSuccess);
            this.AccountCallbacks.UpdateAccountDataFailCallback.RemoveListener(this.OnUpdateAccountFail);

        }
    }
}
