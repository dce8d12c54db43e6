/*
 * Counts RemainFeedbackBlockTime down by the delta passed to each once-per-second tick; Init runs
 * after injection to subscribe to that tick.
 */
using ElroRia.Hellraiser.Core.Controllers;

namespace ElroRia.Hellraiser.FeedbackBox.Model
{
  public class FeedbackBoxManager
  {
    public FeedbackBoxManager()
    {
    }

    [Inject]
    public TimeCallbacks TimeCallbacks { get; set; }

    public float RemainFeedbackBlockTime { get; set; }

    [PostConstruct]
    public void Init()
    {
      TimeCallbacks.UpdateEverySecondCallback.AddListener( OnTick );
    }

    private void OnTick(float deltaTime)
    {
      RemainFeedbackBlockTime -= deltaTime;
    }
  }
}
