/*
 * Empty MonoBehaviour with no members; it only gives GameObjects a type they can carry.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.UserInterfaces.Common.Components
{
    public class MarkerComponent : MonoBehaviour
    {
    }
}
