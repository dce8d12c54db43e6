using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Sound.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// The clips an actor may play for one event trigger (one is picked at random) and the
	/// settings they are played with.
	/// </summary>
	[Serializable]
	public class SoundCombatData
	{
		public List<AudioClip> Clips = new List<AudioClip>();
		public AudioSourceVO AudioVO = new AudioSourceVO();
	}
}
