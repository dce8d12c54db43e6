/*
 * Declares a serializable pairing of aspect ratio and field of view, and the named tween groups.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Object = UnityEngine.Object;

namespace ElroRia.Hellraiser.Helpers.Utils
{
 [Serializable]
 public struct AspectRationFoV
 {
   public AspectRatio aspectRatio;
   public float fov;
 }

 public enum ETweenGroup
 {
   Default,
   Combat,
   CollectionMap,
   CharScrollList,
   PieChart
 }
}
