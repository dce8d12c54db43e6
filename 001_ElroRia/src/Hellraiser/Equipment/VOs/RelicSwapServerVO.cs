/*
 * Mutable carrier for a relic swap holding the actor's data model, the equipment item, the slot
 * index and the expected HC1 compensation. The constructor only copies its arguments, and all
 * fields stay public and can be changed afterwards.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Net.Generated;

namespace ElroRia.Hellraiser.Equipment.VOs
{
  public class RelicSwapServerVO
  {
    public ActorDataModel actorDataModel;
    public EquipmentItem EquipmentItem;
    public int SlotIndex;
    public Currency ExpectedHC1Compensation;

    public RelicSwapServerVO( ActorDataModel pActorDataModel, EquipmentItem pEquipmentItem, int pSlotIndex, Currency pExpectedHC1Compensation )
    {
      actorDataModel = pActorDataModel;
      SlotIndex      = pSlotIndex;
      EquipmentItem  = pEquipmentItem;
      ExpectedHC1Compensation = pExpectedHC1Compensation;
    }
  }
}
