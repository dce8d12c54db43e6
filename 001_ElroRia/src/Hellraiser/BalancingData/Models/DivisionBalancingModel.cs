/*
 * Keeps one SubDivisionVO per balancing subdivision and answers Elo questions about them.
 * ProcessNewData rebuilds the list and hands every VO the same master reward rows. Lookups scan
 * the list by id, UpdateMinElo edits an entry in place, and GetMaxEloForDivisionId derives a
 * subdivision's upper Elo bound from the subdivision whose Order is one lower.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;
using Opencoding.CommandHandlerSystem;
using UnityEngine;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class DivisionBalancingModel : ABalancingModel
    {
        private readonly List<SubDivisionVO> _subDivisions = new List<SubDivisionVO>();

        protected override void ProcessNewData()
        {
            _subDivisions.Clear();

            foreach (var subDivision in data.SubDivisions)
            {
                var subDivisionVo = new SubDivisionVO(subDivision, data.Master1Rewards);

                _subDivisions.Add(subDivisionVo);
            }
        }

        /// <summary>
        /// Exposes the internal list itself, so its entries and any changes to them are shared with
        /// callers.
        /// </summary>
        public List<SubDivisionVO> SubDivisions
        {
            get
            {
                return _subDivisions;
            }
        }

        public SubDivisionVO GetSubDivisionDefinitionByID(int pID)
        {
            for (int i = 0; i < _subDivisions.Count; i++)
            {
                SubDivisionVO subDivisionVO = _subDivisions[i];
                if (subDivisionVO.ID == pID)
                {
                    return subDivisionVO;
                }
            }
            return null;
        }

        /// <summary>
        /// Changes the first entry with that id; an unknown id is ignored. The change holds until
        /// the next ProcessNewData rebuilds the list.
        /// </summary>
        public void UpdateMinElo(int pID, int pNewMimELO)
        {
            for (int i = 0; i < _subDivisions.Count; i++)
            {
                SubDivisionVO subDivisionVO = _subDivisions[i];
                if (subDivisionVO.ID == pID)
                {
                    subDivisionVO.MinELO = pNewMimELO;
                    break;
                }
            }
        }

        /// <summary>
        /// Example: for a subdivision with Order 3, where the Order 2 subdivision has MinELO 1500,
        /// the result is 1499. Returns null for an unknown id, for Order 0, when no entry has an
        /// Order one lower, or when that entry's MinELO is negative.
        /// </summary>
        public int? GetMaxEloForDivisionId(int subDivisionId)
        {
            var currentSubdiv = GetSubDivisionDefinitionByID(subDivisionId);
            if (currentSubdiv == null)
            {
                return null;
            }

            var subdiv = GetFollowingSubDivisionDefinition(currentSubdiv.Order);
            if (subdiv != null)
            {
                if (subdiv.MinELO < 0)
                {
                    return null;
                }
                return subdiv.MinELO - 1;
            }
            return null;
        }

        private SubDivisionVO GetFollowingSubDivisionDefinition(int order)
        {
            // Order 0 has no following subdivision, so a negative target order returns null
            // without scanning.
            var followingSubdivisionOrder = order - 1;
            if (followingSubdivisionOrder < 0)
            {
                return null;
            }

            for (var i = 0; i < SubDivisions.Count; i++)
            {
                var subdiv = SubDivisions[i];
                if (subdiv.Order == followingSubdivisionOrder)
                {
                    return subdiv;
                }
            }

            return null;
        }
    }
}
