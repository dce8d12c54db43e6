/*
 * Runs coroutines on host MonoBehaviours, one per ECoroutineGroup, so code without its own
 * MonoBehaviour can start coroutines and stop a whole group at once. Every start method first
 * calls InitRoot. InitRoot locates the context view, trying the online type before the offline
 * one, and lazily creates a "CoroutineContainer_<group>" child holding a
 * CoroutineHelperMonoBehaviour. Stop methods only look up existing hosts and do nothing when the
 * group has none or its host is destroyed. Clear forgets the root and every host reference.
 */
using ElroRia.Hellraiser.OfflineMode.Config;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public static class CoroutineHelper
    {
        private static MonoBehaviour root = null;

        /// <summary>
        /// Each host is parented under root, so destroying the context view also destroys every
        /// group's host.
        /// </summary>
        private static Dictionary<ECoroutineGroup, MonoBehaviour> groupsByType = new Dictionary<ECoroutineGroup, MonoBehaviour>();

        public static void StartCoroutine(IEnumerator routine, ECoroutineGroup groupid = ECoroutineGroup.DEFAULT)
        {
            InitRoot(groupid);

            // Precondition: a context view must exist in the scene. Otherwise InitRoot registers
            // nothing and this indexer throws KeyNotFoundException.
            groupsByType[groupid].StartCoroutine(routine);
        }

        public static IEnumerator StartCoroutineWithYield(IEnumerator routine, ECoroutineGroup groupid)
        {
            InitRoot(groupid);

            // Yielding the returned Coroutine makes the calling coroutine wait until routine has
            // finished.
            yield return groupsByType[groupid].StartCoroutine(routine);
        }


        public static void StartCoroutine(string routineName, ECoroutineGroup groupid)
        {
            InitRoot(groupid);

            groupsByType[groupid].StartCoroutine(routineName);
        }

        public static void StopCoroutine(IEnumerator routine, ECoroutineGroup groupid = ECoroutineGroup.DEFAULT)
        {
            MonoBehaviour container;

            // The implicit bool uses Unity's destroyed-object check, so a host destroyed along
            // with its root is skipped rather than called.
            if (groupsByType.TryGetValue(groupid,out container) && container)
            {
                container.StopCoroutine(routine);
            }
        }

        public static void StopCoroutine(string routineName, ECoroutineGroup groupid)
        {
            MonoBehaviour container;

            if (groupsByType.TryGetValue(groupid, out container) && container)
            {
                container.StopCoroutine(routineName);
            }
        }

        public static void StopAll(ECoroutineGroup groupid)
        {
            MonoBehaviour container;

            if (groupsByType.TryGetValue(groupid, out container) && container)
            {
                container.StopAllCoroutines();
            }
        }

        private static void InitRoot(ECoroutineGroup groupid = ECoroutineGroup.DEFAULT)
        {
            if (!root)
            {
                root = UnityEngine.GameObject.FindObjectOfType<ElroRia.Hellraiser.Core.Config.HellraiserContextView>();

                if (!root)
                {
                    root = GameObject.FindObjectOfType<OfflineHellraiserContextView>();
                }
            }

            // A group gets its host only once; later calls reuse the stored one.
            if (root && !groupsByType.ContainsKey(groupid))
            {
                GameObject container = new GameObject("CoroutineContainer_" + groupid.ToString());

                CoroutineHelperMonoBehaviour helper = container.AddComponent<CoroutineHelperMonoBehaviour>();
                groupsByType.Add(groupid, helper);

                container.transform.SetParent(root.transform);
            }
        }

        /// <summary>
        /// Only references are dropped here; existing container GameObjects stay in the scene, and
        /// the next start creates new ones.
        /// </summary>
        public static void Clear()
        {
            root = null;
            groupsByType.Clear();
        }
    }

    public class CoroutineHelperMonoBehaviour : MonoBehaviour
    {

    }
}
