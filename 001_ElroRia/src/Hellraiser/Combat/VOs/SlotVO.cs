/*
 * Binds a slot id to the actor occupying it and fixes at construction whether the slot is front
 * row or back row; IsBackRow is the negation of IsFrontRow.
 */
using ElroRia.Hellraiser.Actors.Common.Controllers;

namespace ElroRia.Hellraiser.Combat.VOs
{
	public class SlotVO
	{
	    public SlotTypeId SlotTypeId;
		public ActorController Actor;
		 
		private readonly bool isFrontRow;

		public bool IsFrontRow
		{
			get { return isFrontRow; }
		}

		public bool IsBackRow
		{
			get { return !isFrontRow; }
		}

		public SlotVO(SlotTypeId pSlotTypeId, bool pIsFrontRow, ActorController actor)
		{
		    this.SlotTypeId = pSlotTypeId;
            isFrontRow = pIsFrontRow;
			Actor = actor;
		}
	}
}
