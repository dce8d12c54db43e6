using Core.Net;
using Core.Net.VOs;
using Core.Services;
using ElroRia.Hellraiser.Core.Signals;
using UnityEngine;
using strange.extensions.signal.impl;


namespace ElroRia.Hellraiser.Core.Commands
{
  /// <summary>
  /// Signal with no payload; listeners bind to it by type alone.
  /// </summary>
  public class GameConfigurationCompleteSignal: Signal
  {}
}
