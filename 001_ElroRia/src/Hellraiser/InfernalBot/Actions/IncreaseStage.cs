using BehaviorDesigner.Runtime.Tasks;
using ElroRia.Hellraiser.AdventureMode.Models;
using ElroRia.Hellraiser.AdventureMode.VOs;
using ElroRia.Hellraiser.SagaMap.Commands;
using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.AdventureMode.Controllers;

namespace ElroRia.Hellraiser.InfernalBot.Actions
{
    /// <summary>
    /// Holds the shared StageID and WorldID variables, which other tasks in the same tree read and
    /// write.
    /// </summary>
    [TaskDescription("Increases Stage")]
    [TaskCategory("InfernalBot/Combat")]
    public class IncreaseStage : BaseInjectableAction
    {
        [Inject]
        public AdventureModeModel AdventureModeModel { get; set; }

        /// <summary>
        /// Shared, so a value written here is visible to later tasks bound to the same variable.
        /// </summary>
        public SharedInt StageID;
        public SharedInt WorldID;

        public override void OnStart()
        {
        }
    }
}
