using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Helpers.Config
{
	/// <summary>
	/// An actor's sounds, one entry per event trigger.
	/// </summary>
	[Serializable]
	public class SoundData
	{
		public Dictionary<EActorEventTrigger, SoundCombatData> SoundTriggers = new Dictionary<EActorEventTrigger, SoundCombatData>();
	}
}
