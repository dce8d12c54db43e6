/*
 * Declares a MonoBehaviour with no members that is marked to run in edit mode.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Effects
{
  [ExecuteInEditMode]
  public class SetShaderGlobalTimeInEditor : MonoBehaviour
  {
  }
}
