/*
 * Holds the slots of one combat wave, each pairing a slot id with an actor, and answers lookups
 * and alive checks over them. The constructor copies the slot actors into an array once.
 * GetAllActors returns that snapshot, so later changes to Slots, including Clear, do not reach it.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.VOs
{
	public class CombatWave
	{
		#region Properties

		public EFormationType Type { get; private set; }

        public EActorType ActorType { get; private set; } //makes sense to have a wave contain actors of the same type. better organization of the slots.

        public int Count
        {
            get { return Slots.Count; }
        }

        public List<SlotVO> Slots { get; private set; }

        private ActorController[] allActors;

		#endregion Properties

		#region Constructors

		public CombatWave( EFormationType type, EActorType actorType, List<SlotVO> slots)
        {
            Type = type;
            ActorType = actorType;
            Slots = slots;

            GenerateActorsArray();
        }

        #endregion Constructors

        #region API

        /// <summary>
        /// Index i of the array matches index i of Slots as they stood at construction.
        /// </summary>
        private void GenerateActorsArray()
        {
            int slotsCount = Slots.Count;
            allActors = new ActorController[slotsCount];

            for (int i = 0; i < slotsCount; i++)
            {
                allActors[i] = Slots[i].Actor;
            }
        }
        
        /// <summary>
        /// Linear search by SlotID alone, ignoring SlotTypeId.Type; the first match wins, and a
        /// miss logs an error and returns null.
        /// </summary>
        public SlotVO GetSlot(int pSlotId)
	    {
	        for (int i = 0; i < Slots.Count; i++)
	        {
	            SlotVO slot = Slots[i];
	            if (slot.SlotTypeId.SlotID == pSlotId)
	            {
	                return slot;
	            }
	        }

	        LoggerUtil.LogError(LoggerTags.Combat, "Can't find slot with id: " + pSlotId);
	        return null;
	    }

        /// <summary>
        /// Same search as GetSlot but returns the slot's actor; a miss also logs and returns null.
        /// </summary>
        public ActorController GetActor(int slotID)
	    {
	        for (int i = 0; i < Slots.Count; i++)
	        {
	            SlotVO slotVo = Slots[i];
	            if (slotVo.SlotTypeId.SlotID == slotID)
	            {
	                return slotVo.Actor;
	            }
	        }

	        LoggerUtil.LogError(LoggerTags.Combat, "Can't find actor in slot: " + slotID);
	        return null;
	    }

        public ActorController[] GetAllActors()
	    {
            // This is performance critical and the allActors array will not be
            // changed externally, so we don't need to deepcopy the array here.
            return allActors;
	    }

		/// <summary>
		/// Every slot must hold an actor, since IsAlive is read on each; an empty wave returns
		/// false.
		/// </summary>
		public bool HasAlive()
		{
			for(int i=0;i<Slots.Count;i++)
			{
			    SlotVO slotVo = Slots[i];
			    if (slotVo.Actor.IsAlive)
			    {
			        return true;
			    }
			}
			return false;
		}

		public int AliveCount()
		{
			int count = 0;
			for(int i=0;i<Slots.Count;i++)
			{
				if ( Slots[i].Actor.IsAlive )
				{
					count++;
				}
			}
			return count;
		}

		/// <summary>
		/// Empties each actor's ActorEvents before emptying Slots; afterwards Count is 0, but
		/// GetAllActors still returns the old actors.
		/// </summary>
		public void Clear()
		{
            if (Slots != null)
            {
                for (int i = 0; i < Slots.Count; i++)
                {
                    ActorController actor = Slots[i].Actor;
                    actor.ActorEvents.Clear();
                }
                Slots.Clear();
            }
		}

		#endregion API
	}
}
