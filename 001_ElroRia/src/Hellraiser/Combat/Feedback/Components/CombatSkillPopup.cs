/*
 * Drives the skill-name banner view. It starts hidden; Init sets the localized skill name, shows
 * the banner and subscribes to the animator's state exit, and the exit handler hides it again.
 */
using ElroRia.RockyCore.UserInterfaces.Views;
using Core.Localization;
using TMPro;
using UnityEngine;

namespace ElroRia.Hellraiser.Combat.Feedback.Components {
    public class CombatSkillPopup : AViewController {

        Animator animator;
        TextMeshProUGUI skillName;

        AnimationCallbackSMB animationCallbackSMB;

        protected override void Awake() {
            base.Awake();

            animator = GetComponentInChildren<Animator>();
            skillName = GetComponentInChildren<TextMeshProUGUI>();

            // The banner stays hidden until a skill command calls Init.
            gameObject.SetActive(false);
        }

        protected override void OnDestroy() {
            base.OnDestroy();

            // An empty handler replaces this popup's method so the behaviour no longer calls into
            // a destroyed view.
            animationCallbackSMB.OnExit = (a, b, c) => { };
        }

        public void Init(string skillNameId) {
            skillName.text = Localize.Text(skillNameId);
            gameObject.SetActive(true);

            // The behaviour is fetched after activation, and the handler is assigned rather than
            // added, so repeated Init calls leave a single subscriber.
            animationCallbackSMB = animator.GetBehaviour<AnimationCallbackSMB>();
            animationCallbackSMB.OnExit = OnSMBExitState;
        }

        void OnSMBExitState(Animator animator, AnimatorStateInfo animatorStateInfo, int layerIndex) {
            // The handler unhooks before hiding, so the exit acts once per Init.
            animationCallbackSMB.OnExit = (a, b, c) => { };
            gameObject.SetActive(false);
        }
    }
}
