/*
 * Classifies actors as heroes or enemies, with None as the zero default.
 */
namespace ElroRia.Hellraiser.Actors.Common.Enums
{
    public enum EActorType
    {
		None,
        Hero,
        Enemy,
    }
}
