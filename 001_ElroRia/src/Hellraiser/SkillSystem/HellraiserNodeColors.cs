/*
 * Holds integer color constants for logic, debuff and deprecated nodes.
 */
namespace ElroRia.Hellraiser.SkillSystem
{
  public static class HellraiserNodeColors
  {
    public const int LOGIC = 11381039;
    public const int DEBUFF = 12255232;
    public const int DEPRICATED = 16753920;
  }
}
