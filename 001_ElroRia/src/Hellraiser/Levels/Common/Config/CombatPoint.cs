using UnityEngine;

namespace ElroRia.Hellraiser.Levels.Common.Config
{
    /// <summary>
    /// Plain data holder; Start is a Transform field, not Unity's Start message.
    /// </summary>
    public class CombatPoint : MonoBehaviour
    {
        public Transform Start;
        public Transform End;
    }
}
