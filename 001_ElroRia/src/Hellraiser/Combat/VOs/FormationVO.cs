/*
 * Models a hero formation as a row of slots, each holding a hero or null. The list is padded to
 * formationSize entries, so slot indices are list indices. heroesCount is a separate tally kept by
 * AddHero, RemoveHero and RemoveAll rather than recounted from the list. Clone copies the slot
 * layout, either duplicating each hero or sharing the same hero objects.
 */
using System;
using System.Collections.Generic;
using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Combat.Enums;
using ElroRia.SimpleLogger;

namespace ElroRia.Hellraiser.Combat.VOs
{
    public class FormationVO
    {
        #region Properties

        public EFormationType Type { get; private set; }
        /// <summary>
        /// Public and writable; most slot loops here run up to this value rather than up to the
        /// list's length.
        /// </summary>
        public int formationSize; // max heroes in the formation
        private List<ActorDataModel> _heroes;

        public List<ActorDataModel> Heroes
        {
            get { return _heroes; }
        }

        /// <summary>
        /// Counts filled slots only as maintained by the add and remove methods; it is not derived
        /// from _heroes.
        /// </summary>
        public int heroesCount
        {
            get;
            private set;
        }

        #endregion Properties

        #region Constructor

        public FormationVO(EFormationType pType = EFormationType.Invalid)
        {
            Type = pType;
            _heroes = new List<ActorDataModel>();
            formationSize = GetFormationSize(pType);
            heroesCount = 0;

            // Pre-fills every slot with null, so AddHero can assign by index without growing the
            // list.
            for (int i = 0; i < formationSize; i++)
            {
                _heroes.Add(null);
            }
        }
        #endregion Constructor

        #region API
        /// <summary>
        /// GetFormationSize returns 5 for every type, so the list length stays at 5 and only Type
        /// changes; when the size grows, the new trailing slots are null.
        /// </summary>
        public void ChangeType(EFormationType pType)
        {
            int newSize = GetFormationSize(pType);
            if (newSize < formationSize)
            {
                _heroes.RemoveRange(newSize - 1, formationSize - newSize);
            }
            else
            {
                for (int i = 0; i < newSize - formationSize; i++)
                {
                    _heroes.Add(null);
                }
            }

            formationSize = newSize;
            Type = pType;
        }

        /// <summary>
        /// Returns a new list of the non-null heroes in slot order; with slots 1 and 4 filled it
        /// has two items, and editing it leaves the formation unchanged.
        /// </summary>
        public List<ActorDataModel> GetAllHerosInFormation()
        {
            List<ActorDataModel> heroesList = new List<ActorDataModel>();
            for (int i = 0; i < Heroes.Count; i++)
            {
                ActorDataModel hero = Heroes[i];
                if (hero != null)
                    heroesList.Add(hero);
            }
            return heroesList;
        }

        /// <summary>
        /// Overwrites the slot at pSlotId; an index at or above formationSize is logged and
        /// ignored.
        /// </summary>
        public void AddHero(int pSlotId, ActorDataModel pHero)
        {
            if (pSlotId < formationSize)
            {
                _heroes[pSlotId] = pHero;
                heroesCount++;
            }
            else
            {
                LoggerUtil.LogError(LoggerTags.Roster, "AddHero: Slot " + pSlotId + " is out of bounds :: Formation size = " + formationSize);
            }
        }

        /// <summary>
        /// Clears only the first slot whose hero has this ServerID and decrements the tally; an
        /// unknown id does nothing.
        /// </summary>
        public void RemoveHero(int pServerId)
        {
            for (int i = 0; i < formationSize; i++)
            {
                ActorDataModel hero = _heroes[i];
                if (hero != null && hero.ServerID == pServerId)
                {
                    _heroes[i] = null;
                    heroesCount--;
                    break;
                }
            }
        }

        /// <summary>
        /// Keeps the list length, so slots stay addressable after clearing.
        /// </summary>
        public void RemoveAll()
        {
            for (int i = 0; i < formationSize; i++)
            {
                _heroes[i] = null;
            }
            heroesCount = 0;
        }

        public bool HasHero(int pServerId)
        {
            for (int i = 0; i < formationSize; i++)
            {
                ActorDataModel hero = _heroes[i];
                if (hero != null && hero.ServerID == pServerId)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null both for an empty slot and for an index past formationSize; only the second
        /// case logs.
        /// </summary>
        public ActorDataModel GetHero(int pSlotId)
        {
            if (pSlotId < formationSize)
            {
                return _heroes[pSlotId];
            }

            LoggerUtil.LogError(LoggerTags.Roster, "GetHero: Slot " + pSlotId + " is out of bounds :: Formation size = " + formationSize);
            return null;
        }

        /// <summary>
        /// Every case falls through to the same return, so each type, Invalid included, gives 5
        /// slots.
        /// </summary>
        private int GetFormationSize(EFormationType pType)
        {
            switch (pType)
            {
                case EFormationType.FullBack:
                case EFormationType.BalancedBack:
                case EFormationType.BalancedFront:
                case EFormationType.FullFront:
                case EFormationType.Home:
                case EFormationType.Win:
                    break;
                case EFormationType.Invalid:
                    break;
            }
            return 5;
        }

        /// <summary>
        /// Builds the clone's slot list afresh; with cloneHeros false, both formations share the
        /// same hero objects, so a change to a hero shows in both.
        /// </summary>
        public FormationVO Clone(bool cloneHeros = true)
        {
            FormationVO clone = new FormationVO(Type);
            clone.formationSize = formationSize;
            clone.heroesCount = heroesCount;
            clone._heroes = new List<ActorDataModel>(formationSize);

            for (int i = 0; i < formationSize; i++)
            {
                ActorDataModel hero = _heroes[i];
                if (hero != null)
                {
                    if (cloneHeros)
                    {
                        clone._heroes.Add(hero.Clone());
                    }
                    else {
                        clone._heroes.Add(hero);
                    }
                }
                else
                {
                    clone._heroes.Add(null);
                }
            }
            return clone;
        }
        #endregion API
    }
}
