using ElroRia.Hellraiser.Balancing.Enums;
using ElroRia.Hellraiser.Actors.Common.Enums;

namespace ElroRia.Hellraiser.Actors.Common.VOs
{
	/// <summary>
	/// Abstraction of any combat stat value
	/// </summary>
	public abstract class AActorStatVO
	{
		/// <summary>
		/// These fields identify which stat and attack type a value belongs to and at which upgrade
		/// and actor level.
		/// </summary>
		public EActorStatType Type;
		public EAttackType AttackType;
		public int UpgradePoints;
		public int ActorLevel;
	}
}
