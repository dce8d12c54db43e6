/*
 * A behaviour-tree action that checks once, in OnStart, whether the current account is a default
 * account, logs the answer, and sets the task status to Success if it is and Failure if not.
 */
using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.Account.Commands;
using ElroRia.Hellraiser.General.Enums;
using ElroRia.RockyCore.AccountHandling.Models;
using UnityEngine;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Account
{
    [TaskCategory("InfernalBot/Account")]
    [TaskDescription("Check if is Default Account")]
    public class CheckIfDefaultAccount : BaseInjectableAction
    {
        [Inject]
        public AccountDataModel AccountDataModel { get; set; }

        public override void OnStart()
        {
            base.OnStart();
            
            // The flag is read only at task start, so a later account change does not alter this
            // status.
            if (AccountDataModel.AccountDataVo.IsDefaultAccount)
            {
                Log(ELoggerLevel.LOG, "Is default");
                currentStatus = TaskStatus.Success;
            }
            else
            {
                Log(ELoggerLevel.LOG, "Is not default");
                currentStatus = TaskStatus.Failure;
            }
        }
    }
}
