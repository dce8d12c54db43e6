/*
 * Immutable level-up result holding the item id, the new level, the diff returned by the inventory
 * model's LevelUp, and the tyranny earned.
 */
namespace ElroRia.Hellraiser.Equipment.VOs
{
  public class LevelUpEquipItemVO
  {
    public LevelUpEquipItemVO( int itemId, int newLevel, int diff, int tyrannyEarned )
    {
      ItemId        = itemId;
      NewLevel      = newLevel;
      Diff          = diff;
      TyrannyEarned = tyrannyEarned;
    }

    public int ItemId { get; private set; }
    public int NewLevel { get; private set; }
    public int Diff { get; private set; }
    public int TyrannyEarned { get; private set; }
  }
}
