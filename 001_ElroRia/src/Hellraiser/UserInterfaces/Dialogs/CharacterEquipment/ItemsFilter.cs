/*
 * Filter choices for an equipment item list; the enum has no access modifier, so it is internal,
 * and All, as 0, is the default.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    enum ItemsFilter
    {
        All,
        Attack,
        Defense,
        Health,
        Advance,
        Excalate,
        Maintain
    }
}
