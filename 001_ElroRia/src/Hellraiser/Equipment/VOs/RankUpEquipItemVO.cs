/*
 * Immutable rank-up data holding the item id, the tyranny earned and the id of the item selected
 * as sacrifice, all fixed by the constructor.
 */
namespace ElroRia.Hellraiser.Equipment.VOs
{
  public class RankUpEquipItemVO
  {
    public RankUpEquipItemVO( int itemId, int tyrannyEarned, int pSelectedSacrificeItemId )
    {
      ItemId        = itemId;
      TyrannyEarned = tyrannyEarned;
      SelectedSacrificeItemId = pSelectedSacrificeItemId;
    }

    public int ItemId { get; private set; }
    public int TyrannyEarned { get; private set; }
    public int SelectedSacrificeItemId { get; private set; }
  }
}
