/*
 * Parameterless strange signal; its type alone distinguishes it.
 */
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.FPSCounter
{
  public class SwitchStatsVisibilitySignal : Signal
  {
  }
}
