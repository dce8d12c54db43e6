/*
 * Behavior tree condition that succeeds when the cash model reports enough of the given currency
 * for the given amount, and fails otherwise. It logs the outcome each time OnUpdate runs.
 */
using ElroRia.Hellraiser.Account.Models;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
namespace ElroRia.Hellraiser.InfernalBot.Conditions
{
    [TaskDescription("Check Resource")]
    [TaskCategory("InfernalBot/Resource")]
    public class CheckResource : BaseInjectableConditional
    {
        /// <summary>
        /// The currency is identified by an int, and both values come from the tree's shared
        /// variables.
        /// </summary>
        public SharedInt CurrencyType;
        public SharedInt Amount;

        [Inject]
        public CashModel CashModel { get; set;}

        public override TaskStatus OnUpdate()
        {
            if (CashModel.HasEnough(CurrencyType.Value, Amount.Value))
            {
                Log(General.Enums.ELoggerLevel.LOG, "Success");
                return TaskStatus.Success;

            }

            Log(General.Enums.ELoggerLevel.LOG, "Fail");
            return TaskStatus.Failure;
        }
    }
}
