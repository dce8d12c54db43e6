namespace ElroRia.Hellraiser.SkillSystem.Enums
{
  public enum ESkillAssignment
  {
    /// <summary>
    /// Numbers come from position, NormalAttack 0 through OverpowerPassive 5, so reordering changes
    /// them.
    /// </summary>
    NormalAttack,
    Skill1,
    Skill2,
    PassiveSkill,
    EquipmentPassive,
    OverpowerPassive
    // New ones go down here to not break code
  }
}
