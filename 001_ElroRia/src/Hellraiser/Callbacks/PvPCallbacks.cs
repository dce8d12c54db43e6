/*
 * Holds PvP signals for combat start, opponent list updates, ranking lookups and division values,
 * and every failure carries the generated ErrorCodes enum.
 */
using System.Collections.Generic;
using ElroRia.Hellraiser.Net.Generated;
using ElroRia.Hellraiser.Net.Generated.PvpCommon;
using ElroRia.Hellraiser.UserInterfaces.Dialogs.PvPListDialog;
using strange.extensions.signal.impl;

namespace ElroRia.Hellraiser.Callbacks
{
	public class PvPCallbacks
	{
		public Signal<ErrorCodes> StartPvPCombatFailSignal = new Signal<ErrorCodes> ();
		/// <summary>
		/// Opponent data reaches listeners as a dialog value object from the PvP list dialog
		/// namespace.
		/// </summary>
		public Signal<FightingPitDialogVO> UpdatePvPOpponentsSignal = new Signal<FightingPitDialogVO>();
		
		public Signal<List<PvPRankListRow>> OnPvpRankingGetMyRankingSuccessCallback = new Signal<List<PvPRankListRow>>();
		public Signal<ErrorCodes> OnPvpRankingGetMyRankingFailCallback = new Signal<ErrorCodes>();

		/// <summary>
		/// The status and division-value successes carry no payload.
		/// </summary>
		public Signal OnPvpRankingGetCurrentStatusSuccessCallback = new Signal();
		public Signal<ErrorCodes> OnPvpRankingGetCurrentStatusFailCallback = new Signal<ErrorCodes>();

		public Signal PvpRankDivisionValuesUpdateSuccess = new Signal();
		public Signal<ErrorCodes> PvpRankDivisionValuesUpdateFail = new Signal<ErrorCodes>();
     }
}
