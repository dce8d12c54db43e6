/*
 * Combinable flags for stat sections. For example, MaxLevel | Skills gives 2 | 32 = 34.
 */
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Widgets.CharacterRelatedWidgets
{
    [Flags]
    public enum ECharacterStatsPieces
    {
        //General stats
        MaxLevel = 1 << 1,
        CurrentXP = 1 << 2,

        //Heroes stats
        Attributes = 1 << 3,
        Equipment = 1 << 4,
        Skills = 1 << 5,
    }
}
