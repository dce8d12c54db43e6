/*
 * Strange IoC command that builds an equip request from three injected values, the hero's
 * ActorDataModel, the EquipmentItem and a slot index, using
 * HeroEquipItemServerCommand.CreateRequest, then dispatches it on SendProtoNetMessageSignal.
 * Unlike the swap and unequip commands, it carries no expected compensation value.
 */
using strange.extensions.command.impl;
using ElroRia.SimpleLogger;
using ElroRia.Hellraiser.Net;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.CharacterManagement.Net.Commands;
using ElroRia.RockyCore.ProtobufNet.Commands;

namespace ElroRia.Hellraiser.CharacterManagement.Commands
{
    /// <summary>
    /// Pre server signal to equip a relic on a hero.
    /// </summary>
    public class HeroEquipItemPreServerCommand : Command
    {
        #region Properties

        [Inject]
        public ActorDataModel Hero
        {
            get;
            set;
        }

        [Inject]
        public EquipmentItem EquipmentItem
        {
            get;
            set;
        }

        [Inject]
        public int SlotIndex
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
            // Only the item's id goes into the request, while the hero model is passed whole.
            SendProtoNetMessageSignal.Dispatch(HeroEquipItemServerCommand.CreateRequest(Hero, EquipmentItem.id, SlotIndex));
        }

        #endregion
    }
}
