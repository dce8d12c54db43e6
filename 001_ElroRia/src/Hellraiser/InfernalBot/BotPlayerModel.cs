/*
 * Query helper for bot scripts over the injected equipment and hero inventories. Each public
 * method builds a new list, so changing the returned list leaves the inventory's own list
 * untouched. Heroes are ranked by weighted integer keys and then narrowed by optional exact-match
 * filters, where a negative value means no filter. Formation queries use either the active
 * formation or a numbered one. The equipped-item queries build on the active formation's heroes.
 */
using System;
using System.Collections.Generic;

using ElroRia.Hellraiser.Account.Models;
using ElroRia.Hellraiser.Actors.Common.Controllers;
using ElroRia.Hellraiser.Equipment;
using ElroRia.Hellraiser.Combat.VOs;
using ElroRia.Hellraiser.Actors.Common.Enums;
using ElroRia.Hellraiser.Actors.Common.VOs;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Strange.Extensions;

using strange.extensions.injector.api;
using strange.extensions.mediation.api;
using Facebook.Unity;

using BehaviorDesigner.Runtime;
using ElroRia.Hellraiser.Combat.Models;
using ElroRia.Hellraiser.Combat.Enums;
namespace ElroRia.Hellraiser.InfernalBot
{
    public class BotPlayerModel : Injectable
    {
        public BotPlayerModel()
        {

        }

        [Inject]
        public EquipmentInventoryModel EquipmentInventoryModel
        {
            get; set;
        }

        /// <summary>
        /// Lets a Behavior Designer tree hold a sorting method as a shared variable; the implicit
        /// conversion allows a plain enum value to be assigned directly.
        /// </summary>
        [Serializable]
        public class SharedEHeroesSortingMethods : SharedVariable<EHeroesSortingMethods>
        {
            public static implicit operator SharedEHeroesSortingMethods(EHeroesSortingMethods value)
            { return new SharedEHeroesSortingMethods { mValue = value }; }
        }


        public enum EHeroesSortingMethods
        {
            POWER,
            TANKINESS,
            MAX_HP
        }

		/// <summary>
		/// Used only by the potential-power comparer, which adds it to both sides so it cancels
		/// out.
		/// </summary>
		private const int ITEM_MAX_LEVEl = 30;

        #region Methods
        /// <summary>
        /// Orders items highest first by stars*100 plus item level, so a 3-star item at level 25
        /// (325) comes before a 2-star item at level 30 (230). List.Sort is not stable, so items
        /// with equal scores have no guaranteed order.
        /// </summary>
        public List<EquipmentItemVO> GetEquipmentSortedByPower()
        {
            List<EquipmentItemVO> mActorList = new List<EquipmentItemVO>(EquipmentInventoryModel.AvailableItems);

            mActorList.Sort(SortEquipmentByPower);
            return mActorList;

        }

        public List<EquipmentItemVO> GetEquipmentSortedByPower(EquipmentSlotType pSlotType)
        {
            List<EquipmentItemVO> mActorList = GetEquipmentSortedByPower();

            // Walks backwards so RemoveAt does not shift items still to be checked; the surviving
            // items keep their power order.
            for (int i = mActorList.Count - 1; i >= 0; i--)
            {
                if (mActorList[i].GetSlotType != pSlotType)
                { mActorList.RemoveAt(i); }
            }


            return mActorList;

        }

        private int SortEquipmentByPower(EquipmentItemVO item1, EquipmentItemVO item2)
        {
            return ((item2.Stars * 100) + item2.GetItemLevel) - ((item1.Stars * 100) + item1.GetItemLevel);
        }

        /// <summary>
        /// The same constant is added to both items, so the result reduces to item2.Stars*100 minus
        /// item1.Stars*100. Items therefore end up ordered by stars only, highest first.
        /// </summary>
        private int SortEquipmentByPotentialPower(EquipmentItemVO item1, EquipmentItemVO item2)
        {
            return ((item2.Stars * 100) + ITEM_MAX_LEVEl) - ((item1.Stars * 100) + ITEM_MAX_LEVEl);
        }

        public List<EquipmentItemVO> GetEquipmentSortedByStarLevel()
        {
            List<EquipmentItemVO> lActorList = new List<EquipmentItemVO>(EquipmentInventoryModel.AvailableItems);
            lActorList.Sort(SortEquipmentByStarLevel);
            return lActorList;
        }

        /// <summary>
        /// Ascending, unlike the other comparers: the lowest star count comes first.
        /// </summary>
        private int SortEquipmentByStarLevel(EquipmentItemVO item1, EquipmentItemVO item2)
        {
            return item1.Stars - item2.Stars;
        }


        [Inject]
        public HeroesInventoryModel HeroesInventoryModel
        {
            get; set;
        }

        /// <summary>
        /// Sorting happens before filtering, and RemoveAt keeps the relative order of what remains,
        /// so the result stays sorted. The filters combine with AND. An enum value with no case
        /// leaves the list in inventory order.
        /// </summary>
        public List<ActorDataModel> GetHeroesSorted(EHeroesSortingMethods pSortMethod, int pStars = -1, int pFusion = -1, int pLevel = -1)
        {
            List<ActorDataModel> lActorList = new List<ActorDataModel>(HeroesInventoryModel.GetHeroes());
            switch (pSortMethod)
            {
                case EHeroesSortingMethods.POWER:
                    lActorList.Sort(SortHeroesByPower);
                    break;
                case EHeroesSortingMethods.TANKINESS:
                    lActorList.Sort(SortHeroesByTankiness);
                    break;
                case EHeroesSortingMethods.MAX_HP:
                    lActorList.Sort(SortHeroesByMaxHP);
                    break;
            }

            FilterHeroesByStar(pStars, ref lActorList);
            FilterHeroesByFusion(pFusion, ref lActorList);
            FilterHeroesByLevel(pLevel, ref lActorList);

            return lActorList;
        }

        /// <summary>
        /// Keeps only heroes whose star count equals pStars exactly; the list is edited in place.
        /// </summary>
        private void FilterHeroesByStar(int pStars, ref List<ActorDataModel> pActorList)
        {
            if (pStars > -1)
            {
                for (int i = pActorList.Count - 1; i >= 0; i--)
                {
                    if (pActorList[i].Stars != pStars)
                    {
                        pActorList.RemoveAt(i);
                    }
                }
            }
        }

        private void FilterHeroesByFusion( int pFusion, ref List<ActorDataModel>  pActorList)
        {
            // Compares against the UPGRADE level, the same value the power comparers weight as
            // their middle key.
            if (pFusion > -1)
            {
                for (int i = pActorList.Count - 1; i >= 0; i--)
                {
                    if (pActorList[i].GetLevel(ELevelLikeThing.UPGRADE ) != pFusion)
                    {
                        pActorList.RemoveAt(i);
                    }
                }
            }
        }

        private void FilterHeroesByLevel(int pLevel, ref List<ActorDataModel> pActorList)
        {
            if (pLevel> -1)
            {
                for (int i = pActorList.Count - 1; i >= 0; i--)
                {
                    if (pActorList[i].GetLevel(ELevelLikeThing.LEVEL) != pLevel)
                    {
                        pActorList.RemoveAt(i);
                    }
                }
            }
        }


        /// <summary>
        /// Orders heroes highest first by stars*100000 + upgrade*1000 + level; for example, 5
        /// stars, upgrade 2 and level 40 give 502040. While level stays below 1000 and upgrade
        /// below 100, stars outrank upgrade and upgrade outranks level.
        /// </summary>
        private int SortHeroesByPower(ActorDataModel actor1, ActorDataModel actor2)
        {

            int lActor2power = (actor2.Stars * 100000) + (actor2.GetLevel(ELevelLikeThing.UPGRADE) * 1000) + actor2.GetLevel(ELevelLikeThing.LEVEL);
            int lActor1power = (actor1.Stars * 100000) + (actor1.GetLevel(ELevelLikeThing.UPGRADE) * 1000) + actor1.GetLevel(ELevelLikeThing.LEVEL);

            return lActor2power - lActor1power;
        }

        /// <summary>
        /// Orders heroes highest first by total health.
        /// </summary>
        private int SortHeroesByMaxHP(ActorDataModel actor1, ActorDataModel actor2)
        {
            int lActor2Hp = actor2.GetTotalStatValue(EActorStatType.Health);
            int lActor1Hp = actor1.GetTotalStatValue(EActorStatType.Health);

            return lActor2Hp - lActor1Hp;
        }

        /// <summary>
        /// Adds health*1000 to the power key, so one health point weighs as much as one upgrade
        /// step. With upgrade and level at zero, a 4-star hero with 500 health (900000) comes
        /// before a 5-star hero with 300 health (800000).
        /// </summary>
        private int SortHeroesByTankiness(ActorDataModel actor1, ActorDataModel actor2)
        {

            int lActor2power = (actor2.Stars * 100000) + (actor2.GetLevel(ELevelLikeThing.UPGRADE) * 1000) +
                                    actor2.GetLevel(ELevelLikeThing.LEVEL) + (actor2.GetTotalStatValue(EActorStatType.Health)*1000);
            int lActor1power= (actor1.Stars * 100000) + (actor1.GetLevel(ELevelLikeThing.UPGRADE) * 1000) +
                                    actor1.GetLevel(ELevelLikeThing.LEVEL) + (actor1.GetTotalStatValue(EActorStatType.Health)*1000);

            return lActor2power - lActor1power;
        }

		/// <summary>
		/// A negative pFormation selects the active formation; any other value fetches that
		/// numbered formation. Empty slots return null and are skipped, so the result can be
		/// shorter than formationSize but keeps slot order.
		/// </summary>
		public List<ActorDataModel> GetHeroesInFormation(int pFormation = -1)
		{
			List<ActorDataModel> lActorList = new List<ActorDataModel>();

            FormationVO lFormation;
            if (pFormation < 0 )
            {
                lFormation = HeroesInventoryModel.GetCurrentActiveFormation();
            }
            else
            {
                lFormation = HeroesInventoryModel.GetFormation(pFormation);
            }

            for (int i=0;i<lFormation.formationSize;i++)
            {
                ActorDataModel lModel = lFormation.GetHero(i);
                if (lModel == null)
                { continue; }

                lActorList.Add(lModel);
                
            }

            return lActorList;
        }
        #endregion

        #region equipment
        /// <summary>
        /// Collects the item from each filled slot of each hero in the active formation, hero by
        /// hero and then slot by slot. If nothing is equipped, the list is empty.
        /// </summary>
        public List<EquipmentItemVO> GetEquipedItemList()
        {
            List<ActorDataModel> lModels = GetHeroesInFormation();
            
            List<EquipmentItemVO> lItemVO = new List<EquipmentItemVO>();
            for (int i = 0; i < lModels.Count; i++)
            {
                ActorDataModel lHero = lModels[i];
                for (int j = 0; j < lHero.EquipmentSlots.Count; j++)
                {
                    EquipmentSlotVO lSlot = lHero.EquipmentSlots[j];

                    if ( lSlot.EquipmentItem != null )
                    {
                        lItemVO.Add(lSlot.EquipmentItem);

                    }
                }
            }
            return lItemVO;
        }

        public List<EquipmentItemVO> GetEquipedItemListSortedByPotentialPower()
        {
            List<EquipmentItemVO> lItemVO = GetEquipedItemList();
            lItemVO.Sort(SortEquipmentByPotentialPower );
            return lItemVO;
        }
        #endregion
    }
}
