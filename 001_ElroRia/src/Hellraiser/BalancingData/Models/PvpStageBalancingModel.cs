/*
 * Indexes PvP stages by id from data.PvPLevels for id lookups and exposes the stage list in its
 * stored order.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.BalancingData.Models.Generated;

namespace ElroRia.Hellraiser.BalancingData.Models
{
    public class PvpStageBalancingModel : ABalancingModel
    {
        private Dictionary<int, PvPStage> pvpStagesById = new Dictionary<int, PvPStage>();

        protected override void ProcessNewData()
        {
            pvpStagesById.Clear();
            for (var i = 0; i < data.PvPLevels.Count; i++)
            {
                PvPStage pvPStage = data.PvPLevels[i];
                pvpStagesById[pvPStage.id] = pvPStage;
            }
        }

        public PvPStage GetPvPStageByID(int id)
        {
            // Unknown ids give null.
            return (pvpStagesById.ContainsKey(id)) ? pvpStagesById[id] : null;
        }

        public List<PvPStage> PvPStages
        {
            get { return data.PvPLevels; }
        }

        /// <summary>
        /// Compares against the last stage in list order, not the highest id; an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool IsLastStage(int id)
        {
            return data.PvPLevels[(data.PvPLevels.Count - 1)].id == id;
        }
    }
}
