using System;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.VOs;
using ElroRia.Hellraiser.Helpers.Utils;

namespace Assets.Sources.ElroRia.Hellraiser.PvP.Models
{
	/// <summary>
	/// Time left in the running fighting-pit tier, as the server sends it with the initial data.
	/// </summary>
	public class PvPFightingPitModel
	{
		private TimeSpanVO tierTime;

		public Action OnTierStarted = () => { };

		public bool IsTierRunning
		{
			get
			{
				return tierTime != null && tierTime.IsRunning && tierTime.RemainingDuration.TotalSeconds > 0;
			}
		}

		/// <summary>
		/// Zero while no tier runs.
		/// </summary>
		public TimeSpan TimeLeftInCurrentTier
		{
			get
			{
				return tierTime == null ? TimeSpan.Zero : tierTime.RemainingDuration;
			}
		}

		/// <summary>
		/// Starts the tier clock anew; OnTierStarted fires when this starts a tier that was not
		/// running.
		/// </summary>
		public void SetTierTimeLeft(int secondsLeft)
		{
			bool wasRunning = IsTierRunning;
			tierTime = TimeSpanVO.From(TimeHelper.GetClientNow(), secondsLeft);

			if (!wasRunning && IsTierRunning)
			{
				OnTierStarted();
			}
		}
	}
}
