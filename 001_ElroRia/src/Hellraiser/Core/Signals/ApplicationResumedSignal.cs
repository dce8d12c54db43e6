using strange.extensions.signal.impl;
using Core.Net;

namespace ElroRia.Hellraiser.Core.Signals
{
  /// <summary>
  /// This signal gets dispatched when the application resumes
  /// </summary>
  public class ApplicationResumedSignal : Signal { }
}
