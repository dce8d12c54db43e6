/*
 * Exposes itself through a static Instance set in Awake and finds its StatsComponent among its
 * children, inactive ones included. Show starts tracking with the TrackingModel from Things.Get,
 * so Awake must have run first.
 */
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Tracking;
using UnityEngine;

namespace ElroRia.Hellraiser.FPSCounter
{
  public class StatsDebugController : MonoBehaviour
  {
    public static StatsDebugController Instance;

    private StatsComponent statsComponent;
    
    public void Awake()
    {
      Instance = this;
      statsComponent = GetComponentInChildren<StatsComponent>( true );
    }

    public void Show()
    {
      statsComponent.StartTracking( Things.Get<TrackingModel>() );
    }
  }
}
