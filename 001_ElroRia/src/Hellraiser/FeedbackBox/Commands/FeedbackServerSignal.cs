/*
 * Empty subclass of ServerClientSignal; its type alone distinguishes it.
 */
namespace ElroRia.Hellraiser.FeedbackBox.Commands
{
  using ElroRia.RockyCore.MessageHandling.Signals;
  public class FeedbackServerSignal : ServerClientSignal
  {
  }
}
