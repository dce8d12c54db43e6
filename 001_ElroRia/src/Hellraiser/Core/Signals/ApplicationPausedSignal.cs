/*
 * Declares ApplicationPausedSignal, a parameterless Strange signal with no members.
 */
using strange.extensions.signal.impl;
using Core.Net;

namespace ElroRia.Hellraiser.Core.Signals
{
  public class ApplicationPausedSignal : Signal { }
}
