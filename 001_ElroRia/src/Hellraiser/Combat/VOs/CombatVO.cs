/*
 * Describes one combat: its stage address, the player's team and the list of waves, with the wave
 * count and total reward xp derived from that list.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.AdventureMode.VOs;

namespace ElroRia.Hellraiser.Combat.VOs
{
	public class CombatVO
	{
	    #region Properties

	    public StageAddress StageAddress { get; set; }

	    /// <summary>
        /// The player's team of heroes is constant throughout an adventure mode encounter.
        /// </summary>
        public FormationVO PlayerTeam { get; set; }

        public int WaveCount
        {
            get { return WavesVO.Count; }
        }

        public List<WaveVO> WavesVO { get; set; }

        /// <summary>
        /// Sums each wave's WaveRewardXp into a long, so waves worth 120 and 300 give 420; WavesVO
        /// must be set before reading this or WaveCount.
        /// </summary>
        public long TotalXp
	    {
	        get
	        {
	            long totalXp = 0;
	            for (int i = 0; i < WavesVO.Count; i++)
	            {
	                WaveVO wave = WavesVO[i];
	                totalXp += wave.WaveRewardXp;
	            }
	            return totalXp;
	        }
	    }

        #endregion Properties

        #region Methods

        public override string ToString()
        {
            return string.Format("CombatVO[ WaveCount: {0}, EnemyWaves: {1}]", WaveCount, WavesVO);
        }

        #endregion Methods
	}
}
