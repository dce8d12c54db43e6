using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Advisor.Enums;
using ElroRia.Hellraiser.Advisor.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// The advisor speech bubbles ("Settings/AdviserSpeechBubbleSettings"), in the order the
	/// advisor looks them up by trigger.
	/// </summary>
	public class AdviserSpeechBubbleSettings : ScriptableObject
	{
		public List<AdviserSpeechBubbleData> AdviserSpeechBubbleData = new List<AdviserSpeechBubbleData>();
	}

	/// <summary>
	/// One advisor entry: the trigger that shows it, whether it is shown only once per account, and
	/// the speech bubbles it shows.
	/// </summary>
	[Serializable]
	public class AdviserSpeechBubbleData
	{
		public EAdvisorTrigger AdvisorTrigger;
		public bool TriggerOnce;
		public List<SpeechBubbleVO> Speechs;
	}
}
