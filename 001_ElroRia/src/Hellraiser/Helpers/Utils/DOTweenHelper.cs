/*
 * Groups DOTween tweeners by ETweenGroup in a shared public dictionary so a whole group can be
 * killed together. Add tags a tweener with its group as the DOTween id and stores it once per
 * group. Remove takes it off the list. KillAll kills every listed tweener and empties the list;
 * for a group that was never registered, it falls back to DOTween's kill-by-id. Kill forwards any
 * target or id straight to DOTween.
 */
using System.Collections.Generic;
using DG.Tweening;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    public static class DOTweenHelper
    {
        public static Dictionary<ETweenGroup, List<DG.Tweening.Tweener>> Tweeners = new Dictionary<ETweenGroup, List<DG.Tweening.Tweener>>();


        public static void Add(this DG.Tweening.Tweener tweener, ETweenGroup id = ETweenGroup.Default)
        {
            // A null tweener skips tagging but is still stored in the list, which is why KillAll
            // checks each entry for null.
            if (tweener != null)
                tweener.SetId(id);
                
            if (Tweeners.ContainsKey(id))
            {
                if (Tweeners[id] == null)
                {
                    Tweeners[id] = new List<DG.Tweening.Tweener>();
                    Tweeners[id].Add(tweener);
                }
                else
                {
                    // The Contains check keeps a tweener from being listed twice; the other
                    // branches add without checking because their list was just created.
                    if (!Tweeners[id].Contains(tweener))
                        Tweeners[id].Add(tweener);
                }
            }
            else
            {
                Tweeners.Add(id, new List<DG.Tweening.Tweener>());
                Tweeners[id].Add(tweener);
            }
        }

        public static void Remove(this DG.Tweening.Tweener tweener, ETweenGroup id = ETweenGroup.Default)
        {
            if (tweener == null)
                return;

            if (Tweeners.ContainsKey(id))
            {
                // Removing only unlists the tweener; it keeps running and keeps the group as its
                // DOTween id.
                Tweeners[id].Remove(tweener);
            }
        }

        public static void KillAll(ETweenGroup killAllWithId = ETweenGroup.Default)
        {
            if (Tweeners.ContainsKey(killAllWithId))
            {
                List<DG.Tweening.Tweener> list = Tweeners[killAllWithId];

                for ( int i = 0; i < list.Count; i++)
                {
                    if (list[i] != null)
                        list[i].Kill();
                }

                // Clearing after the kill loop drops the killed tweeners, so a later KillAll on
                // the group does not touch them again.
                Tweeners[killAllWithId].Clear();
            }
            else
            {
                // For an unregistered group, DOTween kills any tweens whose id equals the enum
                // value, e.g. ones tagged with SetId directly.
                DG.Tweening.DOTween.Kill(killAllWithId);
            }
        }

        public static void Kill(object tweenerObj)
        {
            DG.Tweening.DOTween.Kill(tweenerObj);
        }
    }
}
