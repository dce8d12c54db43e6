/*
 * Turns the clamped stat total into a rating through a curve. T = 0 gives 0, T = 100 gives 25 and
 * T = 300 would give 50; with the default 0 to 100 clamp the result stays within 0 to 25.
 */
using ElroRia.Hellraiser.SkillSystem.Enums;
using UnityEngine;

namespace ElroRia.Hellraiser.SkillSystem
{
	public class StatFloatRating : StatFloat
	{
		public StatFloatRating(EStatType type, float baseVal, float pMinValue = 0, float pMaxValue = 100) : base(type, baseVal, pMinValue, pMaxValue)
		{
		}

		public override void CalculateTotalValue(float additiveTotal, float multiplicativeTotal)
		{
			base.CalculateTotalValue(additiveTotal, multiplicativeTotal);
			// Evaluates 100 + 100 / (-T/300 - 1) on the clamped total T.
			TotalValue = 100f + 100f / (-TotalValue / 300f - 1f);
		}
	}
}
