/*
 * Dispatches the signal that shows adventure mode and reports Success immediately, without waiting
 * for any sign that the mode opened.
 */
using ElroRia.Hellraiser.AdventureMode.Commands;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Scenes
{
    [TaskDescription("Open AdventureMode"), TaskCategory("InfernalBot/Scenes")]
	public class OpenAdventureMode : BaseInjectableAction 
	{
		[Inject] public ShowAdventureModeSignal ShowAdventureModeSignal { get; set; }

		public override void OnStart()
		{
		    base.OnStart();

		    ShowAdventureModeSignal.Dispatch();

            currentStatus = TaskStatus.Success;
		}
	}
}
