/*
 * Carries the actor data model, slot index and expected HC1 compensation for a relic unequip;
 * unlike the swap carrier, it holds no equipment item.
 */
using ElroRia.Hellraiser.Account.VOs;
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.Equipment.VOs
{
    public class RelicUnequipServerVO
    {
        public ActorDataModel actorDataModel;
        public int SlotIndex;
        public Currency ExpectedHC1Compensation;

        public RelicUnequipServerVO(ActorDataModel pActorDataModel, int pSlotIndex, Currency pExpectedHC1Compensation)
        {
            actorDataModel = pActorDataModel;
            SlotIndex = pSlotIndex;
            ExpectedHC1Compensation = pExpectedHC1Compensation;
        }
    }
}
