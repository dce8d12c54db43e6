/*
 * Shows one wave marker: Awake starts it unbeaten, SetWaveNumber fills the label, and
 * PlayBeatenAnimation swaps to the beaten image, turns the label white and fires the animator
 * trigger.
 */
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Helpers.Models;
using ElroRia.Hellraiser.UserInterfaces.Panels.Combat.VOs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ProgressStage : MonoBehaviour
{
	[SerializeField]
	private TextMeshProUGUI waveNumberLabel;

	[SerializeField]
	private GameObject stageUnbeatenImage;

	[SerializeField]
	private GameObject stageBeatenImage;

	[SerializeField]
	private Animator animator;

	private void Awake()
	{
		stageUnbeatenImage.gameObject.SetActive(true);
		stageBeatenImage.gameObject.SetActive(false);
	}

	public void SetWaveNumber(int waveNumber)
	{
		waveNumberLabel.text = waveNumber.ToString();
	}

	public void PlayBeatenAnimation()
	{
		stageUnbeatenImage.gameObject.SetActive(false);
		stageBeatenImage.gameObject.SetActive(true);
		waveNumberLabel.color = Color.white;
		
		// The trigger name must match a trigger parameter in the assigned Animator's controller
		// for the beaten animation to play.
		animator.SetTrigger("StageBeaten");
	}
}
