/*
 * Exposes an inspector-configured UnityEvent whose listeners ExecuteEvent invokes.
 */
using UnityEngine;

namespace ElroRia.Hellraiser.Effects
{
  public class ExecuteEventComponent : MonoBehaviour
  {
    public UnityEngine.Events.UnityEvent Event;

    public void ExecuteEvent()
    {
      Event.Invoke();
    }
  }
}
