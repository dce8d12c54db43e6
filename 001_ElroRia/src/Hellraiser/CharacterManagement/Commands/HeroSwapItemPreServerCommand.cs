/*
 * Strange IoC command that turns an injected RelicSwapServerVO into a swap or equip request and
 * dispatches it on SendProtoNetMessageSignal. Only primitive identifiers are sent, not the hero or
 * item objects themselves.
 */
using strange.extensions.command.impl;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Equipment.VOs;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server command to swap or equip items.
    /// </summary>
    public class HeroSwapItemPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public RelicSwapServerVO RelicSwapServerVO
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
            // Unpacks the value object: the hero is sent by ServerID and the item by id, together
            // with the slot index and the expected HC1 compensation.
            SendProtoNetMessageSignal.Dispatch(
                HeroSwapItemServerCommand.CreateRequest(
                    RelicSwapServerVO.actorDataModel.ServerID, 
                    RelicSwapServerVO.EquipmentItem.id, 
                    RelicSwapServerVO.SlotIndex, 
                    RelicSwapServerVO.ExpectedHC1Compensation));
        }

        #endregion
    }
}
