/*
 * Shows a maintenance banner that slides down from above and counts down to server shutdown.
 * Initialize fills in the localized notice and writes the remaining time from ConnectionModel. It
 * then subscribes to the once-per-second timer callback so the countdown keeps refreshing. Close
 * and OnDestroy both remove that subscription, and OnDestroy also kills the slide tween.
 */
using DG.Tweening;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Localization.Helpers;
using ElroRia.RockyCore.UserInterfaces.Views;
using ElroRia.RockyCore.MessageHandling.Models;
using UnityEngine;
using TMPro;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.QuestDialogs
{
	public class ServerMaintenanceNotificationOverlay : AViewController
    {
		[Inject]
		public ConnectionModel ConnectionModel { get; set; }

		[Inject]
		public TimeCallbacks Timers { get; set; }

		[SerializeField]
		private TextMeshProUGUI descriptionTxt;

		[SerializeField]
		private TextMeshProUGUI timeTxt;

		[SerializeField]
		private RectTransform ContainerTransform;

		[SerializeField]
		private Ease _showingTweenEase;

		private Tweener _showingTweener;

		private Vector2 _hiddenContainerPosition = new Vector2(0f, 200f);

		private Vector2 _showingContainerPosition = new Vector2(0f, -250f);

		[SerializeField]
		private float _tweenAnimationDuration = 0.3f;

        public override void Initialize()
        {
            descriptionTxt.text = global::Core.Localization.Localize.Text("server_shutdown_in_X_notification");
            UpdateTimeLeftString();
			Timers.UpdateEverySecondCallback.AddListener(OnUpdateEveryFrame);

			// Snapping to the hidden position first makes the tween always start at y 200 and end
			// at y -250, wherever the prefab placed the container.
			this.ContainerTransform.anchoredPosition = _hiddenContainerPosition;
			this._showingTweener = this.ContainerTransform.DOAnchorPos(_showingContainerPosition, _tweenAnimationDuration)
		                           .SetEase(_showingTweenEase);
        }

		public override void Close()
		{
			base.Close();

			Timers.UpdateEverySecondCallback.RemoveListener(OnUpdateEveryFrame);
		}

		protected override void OnDestroy()
		{
			this._showingTweener.Kill();

			Timers.UpdateEverySecondCallback.RemoveListener(OnUpdateEveryFrame);
			base.OnDestroy();
		}

		private void OnUpdateEveryFrame(float time)
		{
			UpdateTimeLeftString();
		}

		/// <summary>
		/// The remaining seconds are cast to long before formatting, so 90.7 seconds is shown as
		/// 90.
		/// </summary>
		private void UpdateTimeLeftString()
		{
			timeTxt.text = LocalizeHelper.Duration((long) ConnectionModel.TimeLeftTillShutdownInSeconds);
		}
    }
}
