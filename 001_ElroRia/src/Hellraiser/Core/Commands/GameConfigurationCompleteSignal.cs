/*
 * Declares a parameterless Strange signal with no members of its own.
 */
using Core.Net;
using ElroRia.Hellraiser.Core.Signals;
using UnityEngine;
using strange.extensions.signal.impl;


namespace ElroRia.Hellraiser.Core.Commands
{
  public class GameConfigurationCompleteSignal: Signal
  {}
}
