/*
 * Base class for scene controllers. After injection, it runs the post-transition commands that the
 * LevelTransitionModel returns for the concrete controller type, in order. On Awake it registers
 * the main camera with EasyTouch, and on destroy it removes the camera again before the base
 * teardown.
 */
using ElroRia.Hellraiser.Levels.Common.Models;
using ElroRia.Hellraiser.Strange.Extensions;
using UnityEngine;
using HedgehogTeam.EasyTouch;

namespace ElroRia.Hellraiser.Core.Controllers
{
    public abstract class ASceneController : Injectable
    {
        #region Properties

        [Inject]
        public LevelTransitionModel TransitionModel { get; set; }

        #endregion

        #region Initialization

        [PostConstruct]
        public virtual void Initialize()
        {
            var commands = TransitionModel.ConsumePostTransitionOps(GetType());
            foreach (var command in commands)
            {
                command.Execute();
            }
        }

        protected override void Awake()
        {
            base.Awake();
            EasyTouch.AddCamera(UnityEngine.Camera.main);
        }

        protected override void OnDestroy()
        {
            EasyTouch.RemoveCamera(UnityEngine.Camera.main);
            base.OnDestroy();
        }

        #endregion
    }
}
