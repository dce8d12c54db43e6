/*
 * Pairs a formation type with the icon positions for that formation; the Serializable attribute
 * lets Unity store it in serialized fields.
 */
using ElroRia.Hellraiser.Combat.Enums;
using System;

namespace ElroRia.Hellraiser.UserInterfaces.Dialogs.TeamSelectionDialog
{
    [Serializable]
    public struct FormationIconsPosition
    {
        public EFormationType formationType;
        public UnityEngine.Vector3[] positions;
    }
}
