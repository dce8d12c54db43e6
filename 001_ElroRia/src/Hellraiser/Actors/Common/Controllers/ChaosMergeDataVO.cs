/*
 * Holds an id with its chaos merge star count and remaining time as a float.
 */
namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public struct ChaosMergeDataVO
	{
		public int id;
		public int chaosMergeStars;
		public float chaosMergeRemainingTime;
	}
}
