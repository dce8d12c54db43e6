/*
 * Builds event names from enum values: "vfx_actor" or "vfx_" followed by the value's ToString
 * name. Each result is cached in a static dictionary on first request and returned from the cache
 * afterwards.
 */
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.SkillSystem.Enums;
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Actors.EffectsHandling.Constants
{
	public class EffectsEventConst
	{
		private static readonly Dictionary<EActorEventTrigger, string> actorEventNames = new Dictionary<EActorEventTrigger, string>();
		private static readonly Dictionary<EStatType, string> modifierEventNames = new Dictionary<EStatType, string>();

		public static string GetActorEventName(EActorEventTrigger type)
		{
			string ret;
			if (actorEventNames.TryGetValue(type, out ret))
			{
				return ret;
			}

			ret = "vfx_actor" + type;

			actorEventNames.Add(type, ret);

			return ret;
		}

		public static string GetModifierEventName(EStatType type)
		{
			string ret;
			if (modifierEventNames.TryGetValue(type, out ret))
			{
				return ret;
			}

			ret = "vfx_" + type;

			modifierEventNames.Add(type, ret);

			return ret;
		}
	}
}
