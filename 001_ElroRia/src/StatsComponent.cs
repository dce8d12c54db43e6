/*
 * Displays FPS and memory averages from a PerformanceTrackerVO registered with the tracking model.
 * StartTracking registers the tracker, activates the object and starts a coroutine that forces a
 * memory sample each second while the object is active. Update writes the averages to the text
 * fields every frame.
 */
using System.Collections;
using ElroRia.Hellraiser.Tracking;
using ElroRia.Hellraiser.Tracking.VO;
using UnityEngine;
using UnityEngine.UI;

public class StatsComponent : MonoBehaviour
{
  public Text FpsCounterText;
  public Text TotalMemoryText;
  public Text FreeMemoryText;
  public Text UsedMemoryText;

  private TrackingModel trackingModel;
  private PerformanceTrackerVO trackerVo = new PerformanceTrackerVO( "EditorTracking" );
  private WaitForSeconds waitForSeconds = new WaitForSeconds( 1f );
  
  public void StartTracking( TrackingModel pTrackingModel )
  {
    trackingModel = pTrackingModel;
    trackingModel.performanceTrackingComponent.AddTracker( trackerVo );
    gameObject.SetActive( true );
    StartCoroutine(SampleMemory());    
  }

  private IEnumerator SampleMemory()
  {
    while( gameObject.activeSelf )
    {
      // Waits before sampling, so the first forced sample comes one second after StartTracking.
      yield return waitForSeconds;
      trackingModel.performanceTrackingComponent.ForceSampleMemory( trackerVo );
    }
  }

  private void Update()
  {
    // The F2 format gives two decimals, so 59.876 becomes 59.88.
    FpsCounterText.text = trackerVo.AverageFPS.ToString( "F2" );
    TotalMemoryText.text = trackerVo.AverageTotalMemory.ToString() + "KB";
    FreeMemoryText.text = trackerVo.AverageFreeMemory.ToString() + "KB";
    UsedMemoryText.text = trackerVo.AverageUsedMemory.ToString() + "KB";
  }
}
