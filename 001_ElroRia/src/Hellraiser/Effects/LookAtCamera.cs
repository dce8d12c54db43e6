/*
 * Turns the object to face the same way as the camera rendering it, each time it is rendered, in
 * edit mode too.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Effects
{
  [ExecuteInEditMode]
  public class LookAtCamera : MonoBehaviour
  {
    private void OnWillRenderObject()
    {
      Transform t = UnityEngine.Camera.current.transform;
      transform.LookAt(transform.position + t.forward, t.up);
    }
  }
}
