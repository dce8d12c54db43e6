/*
 * Balancing model that holds integer level thresholds and does no extra processing on new data.
 */
using System.Collections.Generic;

namespace ElroRia.Hellraiser.BalancingData.Models
{
	internal class HeroesLevelThresholdsModel : ABalancingModel
	{
		public List<int> levelThresholds = new List<int>();

		protected override void ProcessNewData()
		{
		}
	}
}
