/*
 * Keeps a static map from step names to integer values, shared by all callers. GetStepValue reads
 * -1 for a step that was never set, and ResetStep sets a known step to -1.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.Quests.Helpers
{
	public static class QuestGuideHelper
	{
		private static Dictionary<string, int> questSteps = new Dictionary<string, int>();

		public static void SetStep(string stepName, int val)
		{
			questSteps[stepName] = val;
		}

		public static int GetStepValue(string stepName)
		{
			if (questSteps.ContainsKey(stepName))
			{
				return questSteps[stepName];
			}
			else
			{
				return -1;
			}
		}

		public static void ResetStep(string stepName)
		{
			if (questSteps.ContainsKey(stepName))
			{
				questSteps[stepName] = -1;
			}
		}

		public static bool IsStep(string stepName)
		{
			if (questSteps.ContainsKey(stepName))
			{
				// A value of zero or more counts as an active step; a reset step, any negative
				// value, or a name that was never set reads as false.
				return (questSteps[stepName] >= 0);
			}
			else
			{
				return false;
			}
		}

		public static void ClearAll()
		{
			questSteps.Clear();
		}
	}
}
