/*
 * Sort direction for item lists; Descending is 0, so it is the default value.
 */
using UnityEngine;
using UnityEngine.UI;
using ElroRia.Hellraiser.UserInterfaces.Common.Components;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.CharacterEquipment
{
    enum ItemsOrder
    {
        Descending,
        Ascending
    }
}
