/*
 * Status-style stat whose total is the base plus active absolute modifiers only. Percentage
 * modifiers are ignored and no clamping is applied.
 */
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem
{
	public class StatusStat : StatFloat
	{
		public StatusStat(EStatType type, float baseVal) : base(type, baseVal)
		{
		}

		public override void CalculateTotalValue(float additiveTotal, float multiplicativeTotal)
		{
			TotalValue = BaseValue + additiveTotal;
		}
	}
}
