/*
 * Requests the move to the home screen and stays Running until a level-loaded event names the Home
 * level, then succeeds.
 */
using ElroRia.Hellraiser.Callbacks;
using ElroRia.Hellraiser.Home.Commands;
using ElroRia.Hellraiser.Levels.Transition.Signals;
using BehaviorDesigner.Runtime.Tasks;

namespace ElroRia.Hellraiser.InfernalBot.Actions.Scenes
{
	[TaskDescription("Load Home Screen"), TaskCategory("InfernalBot/Scenes")]
    public class GotoHome : BaseInjectableAction
    {
        [Inject] public GoToHomeSignal GoToHomeSignal { get; set; }
        [Inject] public LevelLoadedCallback LevelLoadedCallback { get; set; } 
        
        public override void OnStart()
        {
            base.OnStart();

            // Subscribed before the dispatch so that a load completing during Dispatch is not
            // missed.
            LevelLoadedCallback.AddListener(OnLevelLoaded);
            GoToHomeSignal.Dispatch();

            currentStatus = TaskStatus.Running;
        }

        private void OnLevelLoaded(string levelName)
        {
            // Any other level name is ignored and leaves the task Running; this task has no
            // failure path.
            switch (levelName)
            {
                case "Home":
                    currentStatus = TaskStatus.Success;
                    break;
            }
        }

	    public override void OnEnd()
	    {
            base.OnEnd();

            LevelLoadedCallback.RemoveListener(OnLevelLoaded);
        }
    }
}
