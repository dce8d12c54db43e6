/*
 * Plays the intro clip on Initialize, then closes itself on the first frame the animation is no
 * longer playing.
 */
using ElroRia.Hellraiser.Quests.Models;
using ElroRia.RockyCore.UserInterfaces.Views;
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
    public class QuestCompleteNotificationPopup : AViewController
    {
        [Header("Animation")]
        [SerializeField]
        private Animation animationComponent;

        [SerializeField]
        private AnimationClip inClip;

        public override void Initialize()
        {
            animationComponent.Play(inClip.name);
        }

        private void Update()
        {
            // Checked every frame. The isInitialized guard keeps the popup from closing before
            // Initialize has started the clip.
            if ((isInitialized) && (animationComponent.isPlaying == false))
                Close();
        }
    }
}
