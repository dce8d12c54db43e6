/*
 * Defines a context exposing time callbacks plus signals for application pause and resume.
 */
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Core.Signals;

namespace ElroRia.Hellraiser.Core
{
  public interface IUpdateableContext
  {
    TimeCallbacks TimeCallbacks { get; }
    ApplicationPausedSignal ApplicationPausedSignal { get; }
    ApplicationResumedSignal ApplicationResumedSignal { get; }
  }
}
