/*
 * Distinguishes melee attacks from ranged ones; Melee is the zero default.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
	public enum EAttackDistance
	{
		Melee,
		Range
	}
}
