/*
 * Drives one skill button's visuals: the selection frame and order label, the dead, block and
 * highlight overlays, the status-effect blockers, and a radial fill with a countdown label for
 * cooldowns. StartCooldown is a coroutine that the caller starts, and it counts down against the
 * combat clock. StartGlobal and PlayGlobalCooldown drive the same fill image for the global
 * cooldown. The two finish-time fields are shared state: StartGlobal cuts the own cooldown short
 * when the global one would outlast it, and the end of StartCooldown resumes any global cooldown
 * still pending. Disable, Enable, Block, Highlight and FreezeSelection each set interactability
 * and overlays together rather than toggling one piece.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ElroRia.Hellraiser.Combat.Services;
using Core.Localization;
using DG.Tweening;
using ElroRia.Hellraiser.Helpers.Utils;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.UserInterfaces.Panels.Combat.Views
{
	/// <summary>
	/// Interface for Skill Button.
	/// Responsible for showing skill selection, cooldown, attack prediction 
	/// and making this skill selected.
	/// </summary>
	public class SkillButton : MonoBehaviour
	{
		[SerializeField] private Button skillButton;
		[SerializeField] private Image skillIcon;
		[SerializeField] private Text cooldownLabel;
		[SerializeField] private GameObject selectionFrame;
		[SerializeField] private Image globalCooldown;
		[SerializeField] private GameObject deadFrame;
		[SerializeField] private GameObject highlightMarker;
		[SerializeField] private GameObject blockFrame;
		[SerializeField] private Text activationOrderLabel;
		[SerializeField] private Animation cooldownEndAnimation;

		[Header("Status Effect Blockers")]
		[SerializeField] private GameObject silenceBlocker;
		[SerializeField] private GameObject frozenBlocker;
		[SerializeField] private GameObject stunBlocker;

		/// <summary>
		/// Absolute times on ICombatTimeService.CurrentRealTime; StartCooldown loops while the
		/// clock is below currentCooldownFinishTime, so moving this value ends or extends a running
		/// countdown.
		/// </summary>
		float currentCooldownFinishTime;
		float currentGlobalCooldownFinishTime; 

		/// <summary>
		/// Uses activeInHierarchy, so it reads false when a parent is inactive, even if the frame
		/// itself is switched on.
		/// </summary>
		public bool IsSelected
		{
			get { return selectionFrame.activeInHierarchy; }
		}

		public bool IsHighlighted
		{
			get { return highlightMarker.activeInHierarchy; }
		}

		public bool IsInteractable
		{
			get { return skillButton.interactable; }
		}

		/// <summary>
		/// Every overlay starts hidden; the cooldown label and fill image are left as set up in the
		/// scene.
		/// </summary>
		void Awake()
		{
			selectionFrame.SetActive(false);
			activationOrderLabel.enabled = false;
			deadFrame.SetActive(false);
			highlightMarker.SetActive(false);
			cooldownEndAnimation.gameObject.SetActive(false);
			blockFrame.SetActive(false);
			silenceBlocker.SetActive(false);
			frozenBlocker.SetActive(false);
			stunBlocker.SetActive(false);
		}

		public void SetImage(Sprite image)
		{
			skillIcon.sprite = image;
		}

		/// <summary>
		/// The activation order label is shown only together with the selection frame.
		/// </summary>
		public void UpdateSelection(bool isSelected)
		{
			selectionFrame.SetActive(isSelected);
			activationOrderLabel.enabled = isSelected;
		}

		public IEnumerator StartCooldown(float duration, ICombatTimeService combatTimeService)
		{
			UpdateSelection(false);
			highlightMarker.SetActive(false);
			cooldownLabel.gameObject.SetActive(true);
			cooldownLabel.text = Localize.Number(duration, 0);
			currentCooldownFinishTime = combatTimeService.CurrentRealTime + duration;
			globalCooldown.fillAmount = 1;

			// With a duration of 0 or less the loop is skipped. Fill is remaining over total time:
			// for duration 6 with 1.4 s left, fill is about 0.23 and the label shows 1.
			while (combatTimeService.CurrentRealTime < currentCooldownFinishTime)
			{
				float timeLeft = currentCooldownFinishTime - combatTimeService.CurrentRealTime;

				cooldownLabel.text = Localize.Number(Mathf.Round(timeLeft), 0);
				globalCooldown.fillAmount = timeLeft / duration;

				yield return null;
			}

			cooldownLabel.text = string.Empty;
			cooldownLabel.gameObject.SetActive(false);

			// Once the own cooldown is over, any global cooldown still pending continues on the
			// fill for its remainder; otherwise the fill is cleared.
			float globalCooldownLeftDuration = currentGlobalCooldownFinishTime - combatTimeService.CurrentRealTime;

			if (globalCooldownLeftDuration < 0)
			{
				globalCooldown.fillAmount = 0;
			}
			else
			{
				StartGlobal(globalCooldownLeftDuration, combatTimeService);
			}
			
			cooldownEndAnimation.gameObject.SetActive(true);
			cooldownEndAnimation.Play("SkillCooldownEnd");

			// WaitForSeconds uses Unity's scaled time, not the combat clock, before the end
			// animation is hidden again.
			yield return new WaitForSeconds(cooldownEndAnimation.clip.length);

			cooldownEndAnimation.gameObject.SetActive(false);
		}

		public void StartGlobal(float duration, ICombatTimeService combatTimeService)
		{
			// Example: own cooldown has 2 s left and global is 3 s, so 2 < 3. The own finish time
			// is pulled to now, StartCooldown's loop exits next frame, and its tail calls
			// StartGlobal again with the remaining global time. With 5 s left, the own countdown
			// keeps the fill and only the global finish time is stored.
			var currentCooldownDuration = currentCooldownFinishTime - combatTimeService.CurrentRealTime;
			currentGlobalCooldownFinishTime = combatTimeService.CurrentRealTime + duration;

			//don't play global cooldown because some skill don't have cooldown :(
			//and when we stop the cooldown coroutine, we need to stop global cooldown too 
			if (currentCooldownDuration < duration)
			{
				currentCooldownFinishTime = combatTimeService.CurrentRealTime;
				// StopCoroutine by name only stops coroutines started by name, which is why this
				// one is started by name. A running global fill restarts instead of two coroutines
				// competing for the fill.
				StopCoroutine("PlayGlobalCooldown");
				StartCoroutine("PlayGlobalCooldown", new object[] { duration, combatTimeService });
			}
		}

		/// <summary>
		/// Takes object[] because starting a coroutine by name passes a single argument; index 0
		/// must be a boxed float and index 1 the time service. It ticks on WaitForFixedUpdate.
		/// </summary>
		IEnumerator PlayGlobalCooldown(object[] data)
		{
			float duration = (float)data[0];
			ICombatTimeService combatTimeService = (ICombatTimeService)data[1];

			currentGlobalCooldownFinishTime = combatTimeService.CurrentRealTime + duration;
			globalCooldown.fillAmount = 1;

			while (combatTimeService.CurrentRealTime < currentGlobalCooldownFinishTime)
			{
				float timeLeft = currentGlobalCooldownFinishTime - combatTimeService.CurrentRealTime;
			
				globalCooldown.fillAmount = timeLeft / duration;
				yield return new WaitForFixedUpdate();
			}
			
			globalCooldown.fillAmount = 0;
		}

		/// <summary>
		/// pNewCooldown is an absolute finish time. When no own cooldown is running and that time
		/// is in the future, a countdown of whole seconds starts: now 10 and pNewCooldown 13.2 give
		/// StartCooldown(4). A running countdown only gets the new finish time, while its fill
		/// ratio keeps dividing by the original duration.
		/// </summary>
		public void UpdateSkillCooldown(ICombatTimeService pCombatTimeService, float pNewCooldown)
		{
			var now = pCombatTimeService.CurrentRealTime;
			if (now >= currentCooldownFinishTime)
			{
				if (now < pNewCooldown)
				{
					StartCoroutine(StartCooldown(Mathf.CeilToInt(pNewCooldown - now), pCombatTimeService));
				}
			}
			else
			{
				currentCooldownFinishTime = pNewCooldown;
			}
		}


		public void Disable()
		{
			UpdateSelection(false);
			highlightMarker.SetActive(false);
			skillButton.interactable = false;
			cooldownLabel.enabled = false;
			globalCooldown.enabled = false;
			blockFrame.SetActive(false);
			deadFrame.SetActive(true);
		}

		public void Enable()
		{
			UpdateSelection(false);
			deadFrame.SetActive(false);
			highlightMarker.SetActive(false);
			blockFrame.SetActive(false);
			skillButton.interactable = true;
			cooldownLabel.enabled = true;
			globalCooldown.enabled = true;
		}

		/// <summary>
		/// Stat types other than these three leave the blockers unchanged.
		/// </summary>
		public void EnableStatusEffect(EStatType statType, bool isActive)
		{
			switch (statType)
			{
				case EStatType.Silence:
					silenceBlocker.SetActive(isActive);
					break;
				case EStatType.Stunned:
					stunBlocker.SetActive(isActive);
					break;
				case EStatType.Frozen:
					frozenBlocker.SetActive(isActive);
					break;
			}
		}

		public void Block()
		{
			UpdateSelection(false);
			skillButton.interactable = false;
			cooldownLabel.enabled = false;
			globalCooldown.enabled = false;
			highlightMarker.SetActive(false);
			// The block frame appears only when the dead frame is off, so a dead button keeps just
			// its dead frame.
			blockFrame.SetActive(!deadFrame.activeSelf);
		}

		/// <summary>
		/// Hides the cooldown label and fill by disabling the components, while any cooldown
		/// coroutine still running keeps updating them in the background.
		/// </summary>
		public void Highlight()
		{
			UpdateSelection(false);
			deadFrame.SetActive(false);
			blockFrame.SetActive(false);
			cooldownLabel.enabled = false;
			globalCooldown.enabled = false;
			skillButton.interactable = true;

			highlightMarker.SetActive(true);
		}

		/// <summary>
		/// Keeps the selection frame and order label visible but blocks further taps; SkillPanel
		/// calls this after a highlighted button is tapped.
		/// </summary>
		public void FreezeSelection()
		{
			UpdateSelection(true);
			skillButton.interactable = false;
			
			cooldownLabel.enabled = false;
			globalCooldown.enabled = false;
			
			highlightMarker.SetActive(false);
			blockFrame.SetActive(false);
		}
	}
}
