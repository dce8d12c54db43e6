/*
 * Plays a scripted advisor conversation: a character image slides in from off screen, a speech
 * bubble pops up with localized text, and each tap on the action button steps to the next text,
 * then to the next speech. Initialize starts at speech 0. SetSpeech and NextSpeech move the shared
 * speech and text indices, report the position to tracking and call StartAnimation, which fills
 * the bubble through SetBubbleContent. When the last text of the last speech is shown, the button
 * is rewired to close the dialog; Close then reports, runs the caller's close action and stops the
 * tweens. Update counts unscaled time to reveal a tap-to-continue hint.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.UserInterfaces.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Advisor.VOs;
using ElroRia.Hellraiser.Sound.Components;
using System;
using Core.Localization;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.AdvisorBubbleDialog
{
    class AdvisorBubbleOverlay : AViewController<AdvisorBubbleOverlayVO>
    {
        [SerializeField] RawImage characterImage;
        [SerializeField] TextMeshProUGUI Description;
        [SerializeField] RectTransform BubbleRectTransform;
        [SerializeField] UIPlaySoundComponent characterSound;
        [SerializeField] UIPlaySoundComponent textSound;
        [SerializeField] Button ActionButton;
        /// <summary>
        /// Anchored X where the character waits before it enters; Initialize moves it here so the
        /// first StartAnimation sees a different X and plays the slide-in.
        /// </summary>
        [SerializeField] float outOfScreenPositionX = -1050f;
        [SerializeField] float characterSpeechPositionX;
        [SerializeField] GameObject TapToContinueGameObject;
        /// <summary>
        /// Seconds of unscaled time a text must stay up before the tap-to-continue hint appears.
        /// </summary>
        [SerializeField] float TimerToShowTapToContinue = 5f;

        /// <summary>
        /// Index into Properties.SpeechVOs; currentText indexes that speech's textIDs, and together
        /// they mark what the bubble shows.
        /// </summary>
        int currentSpeech;
        int currentText;
        float currentTimeToShowTap = 0f;
        bool enableCountingToShowTap = false;

        protected override void Awake()
        {
            base.Awake();
            // The bubble starts collapsed so the first AnimateBubble(true) grows it from nothing.
            BubbleRectTransform.localScale = Vector3.zero;
            TapToContinueGameObject.SetActive(false);    
        }

        public override void Initialize()
        {
            ActionButton.onClick.AddListener(NextSpeech);

            // Only X is moved off screen; Y keeps its layout value.
            characterImage.rectTransform.anchoredPosition = new Vector2(outOfScreenPositionX, characterImage.rectTransform.anchoredPosition.y);

            currentTimeToShowTap = 0;
            enableCountingToShowTap = false;

            SetSpeech(0);
        }

        void SetSpeech(int indexSpeech)
        {
            currentText = 0;
            currentSpeech = indexSpeech;

            var trackingManager = Things.Get<TrackingManager>();
            // Every position change is reported with the trigger and the speech and text indices.
            trackingManager.TrackClientFunnel(ClientFunnelHelper.GetAdvisorProgressText(Properties.Trigger, currentSpeech, currentText));

            StartAnimation();
        }

        void NextSpeech()
        {
            // Advance the text; past the last text it wraps to 0, which moves on to the next
            // speech. Example with speeches holding 2 and 3 texts: (0,1) becomes (1,0), and (1,1)
            // becomes (1,2).
            currentText = currentText + 1 < Properties.SpeechVOs[currentSpeech].textIDs.Count ? currentText + 1 : 0;

            if(currentText == 0)
                currentSpeech = currentSpeech + 1 < Properties.SpeechVOs.Count ? currentSpeech + 1 : 0;

            var trackingManager = Things.Get<TrackingManager>();
            trackingManager.TrackClientFunnel(ClientFunnelHelper.GetAdvisorProgressText(Properties.Trigger, currentSpeech, currentText));

            // Completes the running tweens first, so a pending text swap and rotation snap fire
            // before the new animation starts.
            KillTweens();

            StartAnimation();
        }

        void StartAnimation()
        {
            // First call after Initialize: the character is still off screen, so it slides in over
            // one second, the text is set at once and the bubble pops only when the slide
            // finishes.
            if (characterImage.rectTransform.anchoredPosition.x != characterSpeechPositionX)
            {
                characterImage.rectTransform.DOAnchorPosX(characterSpeechPositionX, 1f).SetUpdate(true).OnComplete(() =>
                {
                    AnimateBubble(true);
                });
                characterSound.Play();
                SetBubbleContent();
            }
            else
            {
                // Already on screen: shrink the bubble, swap the text once it is hidden, then grow
                // it again. The grow is delayed 0.4 s, past the 0.3 s shrink, so the swap happens
                // while the bubble is at zero.
                AnimateBubble(false, 0, () => {
                    SetBubbleContent();
                });

                AnimateBubble(true, 0.4f);           
            }

            // A new text hides the hint and stops the timer; SetBubbleContent restarts it.
            if (TapToContinueGameObject.activeInHierarchy)
            {
                TapToContinueGameObject.SetActive(false);
                enableCountingToShowTap = false;
            }
        }

        void AnimateBubble(bool display, float delay = 0, TweenCallback completeCallback = null)
        {
            if (display)
            {
                textSound.Play();
                // SetUpdate(true) makes the tweens ignore Time.timeScale, matching the unscaled
                // timer in Update, so the dialog animates while the game is paused.
                BubbleRectTransform.DOScale(Vector3.one, .3f).SetEase(Ease.InElastic).SetUpdate(true)
                    .SetDelay(delay).OnComplete(()=> {
                        completeCallback?.Invoke();
                        ResetTMPTextFieldsToDisableAliasing();
                    });
            }
            else
            {
                BubbleRectTransform.DOScale(Vector3.zero, .3f).SetEase(Ease.OutElastic).SetUpdate(true).SetDelay(delay).OnComplete(completeCallback);
            }

            // A short wobble plays on both show and hide; SnapRotation then restores zero rotation
            // so repeated punches cannot leave the bubble tilted.
            BubbleRectTransform.DOPunchRotation(new Vector3(0,0,5), 0.4f, 10, 1).SetUpdate(true).SetDelay(delay).OnComplete(SnapRotation);
        }

        void ResetTMPTextFieldsToDisableAliasing()
        {
            // Marks the text as changed so TextMeshPro rebuilds its mesh after the bubble reaches
            // full scale.
            Description.havePropertiesChanged = true;
        }

        void SnapRotation()
        {
            BubbleRectTransform.localRotation = Quaternion.identity;
        }

        void SetBubbleContent()
        {
            // If the speech has no text at this index, the previous text stays in the bubble.
            if (Properties.SpeechVOs[currentSpeech].textIDs != null && currentText < Properties.SpeechVOs[currentSpeech].textIDs.Count)
            {
                Description.text = Localize.Text(Properties.SpeechVOs[currentSpeech].textIDs[currentText]);
            }

            if (currentSpeech == Properties.SpeechVOs.Count - 1)
            {
                // On the last speech, reaching its final text, or having no texts at all, makes
                // the next tap close instead of advancing. Example: a last speech with 3 texts
                // switches at text 2. Removing OnCloseDialogClick first keeps a single close
                // listener if this runs more than once.
                if (currentText == Properties.SpeechVOs[Properties.SpeechVOs.Count - 1].textIDs.Count - 1 || Properties.SpeechVOs[Properties.SpeechVOs.Count - 1].textIDs.Count == 0)
                {
                    ActionButton.onClick.RemoveListener(NextSpeech);
                    ActionButton.onClick.RemoveListener(OnCloseDialogClick);
                    ActionButton.onClick.AddListener(OnCloseDialogClick);
                }
            }

            // Restart the hint timer for the newly shown text.
            currentTimeToShowTap = 0f;
            enableCountingToShowTap = true;
        }

        private void KillTweens()
        {
            // Passing true completes the tweens before killing them, so their callbacks still run.
            characterImage.rectTransform.DOKill(true);
            BubbleRectTransform.DOKill(true);
        }

        private void Update()
        {
            if (!enableCountingToShowTap)
                return;

            // Past the limit the timer stops growing and the hint is set active every frame until
            // StartAnimation hides it.
            if (currentTimeToShowTap > TimerToShowTapToContinue)
            {
                TapToContinueGameObject.SetActive(true);
            }
            else
            {
                currentTimeToShowTap += Time.unscaledDeltaTime;
            }
        }

        void OnCloseDialogClick()
        {
            Close();
        }

        public override void Close()
        {
            // Reports the close and runs the caller's action before the tweens are stopped and the
            // view closes.
            var trackingManager = Things.Get<TrackingManager>();
            trackingManager.TrackClientFunnel(ClientFunnelHelper.GetAdvisorCloseText(Properties.Trigger));

            if (Properties.OnCloseActionFlow != null)
                Properties.OnCloseActionFlow.Invoke();

            KillTweens();

            base.Close();
        }
    }

    /// <summary>
    /// Fixed at construction: the trigger used in tracking, the speeches walked in list order, and
    /// an optional action run on close.
    /// </summary>
    public class AdvisorBubbleOverlayVO : IViewPropertiesVO
    {
        public EAdvisorTrigger Trigger { get; private set; }
        public System.Collections.Generic.List<SpeechBubbleVO> SpeechVOs { get; private set; }
        public Action OnCloseActionFlow { get; private set; }

        public AdvisorBubbleOverlayVO(EAdvisorTrigger trigger, System.Collections.Generic.List<SpeechBubbleVO> speechVOs, Action onCloseAction)
        {
            Trigger = trigger;
            SpeechVOs = speechVOs;
            OnCloseActionFlow = onCloseAction;
        }
    }
}
