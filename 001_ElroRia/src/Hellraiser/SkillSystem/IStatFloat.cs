/*
 * Defines a float stat of one EStatType exposing base, modifier and total values; modifiers are
 * applied and removed with an equipment flag, and RemoveAll returns the removed list.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.SkillSystem.Enums;

namespace ElroRia.Hellraiser.SkillSystem
{
  public interface IStatFloat
  {
    EStatType type { get; }
    void UpdateBaseValue(float pValue);
    float BaseValue { get; }
    float ModifiersValue { get; }
    float TotalValue { get; }
    void Apply(SkillModifier mod, bool pIsEquipment);
    void Remove(SkillModifier mod, bool pIsEquipment);
    List<SkillModifier> RemoveAll();
    List<string> GetAllModStrings();
  }
}
