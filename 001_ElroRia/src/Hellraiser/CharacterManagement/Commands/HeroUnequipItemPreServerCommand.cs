/*
 * Strange IoC command that turns an injected RelicUnequipServerVO into an unequip request, built
 * with HeroUnequipItemServerCommand.CreateRequest and dispatched on SendProtoNetMessageSignal.
 */
using strange.extensions.command.impl;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server command to unequip a item from a hero.
    /// </summary>
    public class HeroUnequipItemPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public RelicUnequipServerVO RelicUnequipServerVO
        {
            get;
            set;
        }

        [Inject]
        public SendProtoNetMessageSignal SendProtoNetMessageSignal
        {
            get;
            set;
        }

        #endregion

        #region Methods

        public override void Execute()
        {
            // No item id is sent; the hero's ServerID and the slot index identify what to remove,
            // alongside the expected HC1 compensation.
            SendProtoNetMessageSignal.Dispatch(
                HeroUnequipItemServerCommand.CreateRequest(
                    RelicUnequipServerVO.actorDataModel.ServerID, 
                    RelicUnequipServerVO.SlotIndex, 
                    RelicUnequipServerVO.ExpectedHC1Compensation));
        }

        #endregion
    }
}
