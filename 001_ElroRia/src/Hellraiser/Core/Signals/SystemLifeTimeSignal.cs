using strange.extensions.signal.impl;
using Core.Net;

namespace ElroRia.Hellraiser.Core.Signals
{
  /// <summary>
  /// This signal gets dispatched when the game/app gets paused or resumed.
  /// </summary>
  public class SystemLifeTimeSignal : Signal { }
}
