/*
 * Shows a "+amount" tyranny gain and plays the TyrannyCollectEffect animation clip. Disabling the
 * component also deactivates its GameObject, and destroying it stops the animation.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.RewardDialog
{
    using TMPro;

    using ElroRia.UserInterface.Widgets;

    using UnityEngine.UI;

    public class TyranyRewardWidget : Widget
    {
        [SerializeField]
        private Animation tyranyIconAnimation;
        
        [SerializeField]
        private TextMeshProUGUI tyrannyAmountTextField;
        
        [SerializeField]
        private Image Icon;

        public void Initialize(int amount)
        {
            this.gameObject.SetActive(true);
            this.tyrannyAmountTextField.text = "+" + amount;
            tyranyIconAnimation.Play("TyrannyCollectEffect");
        }

        public void OnDisable()
        {
            this.gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            this.tyranyIconAnimation.Stop();
        }

        /// <summary>
        /// Turning the icon and the text off and back on every frame makes Unity run their
        /// OnDisable and OnEnable each frame, which marks both graphics for rebuilding again.
        /// </summary>
        private void Update()
        {
            // hacks
            this.Icon.enabled = false;
            this.Icon.enabled = true;
            
            this.tyrannyAmountTextField.enabled = false;
            this.tyrannyAmountTextField.enabled = true;
        }
    }
}
