/*
 * This file is auto-generated
 * by CallbackBroadcasterFromCsvGenerator.js
 * DO NOT MODIFY this file!
 */

using ElroRia.Hellraiser.AdventureMode;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.RewardSystem.VOs;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	/// <summary>
	/// Signal hub for adventure-mode collect replies, built by the same generator.
	/// </summary>
	public class AdventureModeCallbacks
	{
		// ----------- AUTO-GENERATED BELOW THIS LINE----------------

public Signal<ConsolidatedRewardVO> AdventureModeCollectSuccessfulCallback = new Signal<ConsolidatedRewardVO>();
/// <summary>
/// Failure carries ErrorCodes, while success carries the consolidated reward.
/// </summary>
public Signal<ErrorCodes> AdventureModeCollectFailCallback = new Signal<ErrorCodes>();
		
		// ----------- AUTO-GENERATED ABOVE THIS LINE----------------
	}
}
