/*
 * Describes one actor stat that exposes total, base, upgrade and relic values. Upgrade points can
 * be added, set or removed, and actor level, stat data and relic modifiers update it.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.SkillSystem;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public interface IActorStat 
	{
		int totalValue {get;}
		int baseValue { get;}
		int upgradeValue { get;}
		int relicValue { get;}
		int UpgradePoints { get;}

		void AddUpgradePoint();
		void SetUpgradePoint(int point);
		int RemoveAllUpgradePoints();
		void UpdateData(AActorStatVO data);
		void UpdateActorLevel(int level);
		void ApplyRelicModifiers(List<SkillModifier> pMods);
		IActorStat Clone();
	}
}
