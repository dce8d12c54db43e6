/*
 * Holds the player's PvP ranking values, season timing and reward flag, and drives the season
 * phase from the server's timing data. SetSeasonData builds the pre-season and season timers and
 * picks a phase. When the phase changes, the matching setup method sets SeasonState and registers
 * a once-per-second check on the session time callbacks, replacing any earlier check. That check
 * moves pre-season to season, and season to no season, as each timer stops running.
 * OnSeasonStateChanged and OnPvPRewardsAvailableChanged fire only when their value actually
 * changes.
 */
using System;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.Enums;
using Assets.Sources.ElroRia.Hellraiser.PvpRanking.VOs;
using ElroRia.Hellraiser.Common.DataProviders;
using ElroRia.Hellraiser.Core.Controllers;
using ElroRia.Hellraiser.Helpers.Utils;

namespace ElroRia.Hellraiser.PvpRanking.Models
{
	public class PvpRankingModel
	{
		public int SeasonId { get; set; }

		private EPvPSeasonStates seasonState;

		public EPvPSeasonStates SeasonState
		{
			get
			{
				return seasonState;
			}
			private set
			{
				if (value != seasonState)
				{
					seasonState = value;
					OnSeasonStateChanged();
				}
			}
		}

		public TimeSpanVO SeasonTime { get; private set; }
		public TimeSpanVO PreSeasonTime { get; private set; }

		public int SubRankId { get; set; }
		public int Rank { get; set; }
		public int PvpRankDifference { get; set; }
		public int EloRanking { get; set; }

		public bool IsRewardAvailable { get; private set; }

		private DateTime dailyResetTime;

		public TimeSpan TimeLeftInSeason
		{
			get
			{
				return SeasonTime.RemainingDuration;
			}
		}

		public TimeSpan TimeLeftUntilDailyReset
		{
			get
			{
				return dailyResetTime.Subtract(TimeHelper.GetClientNow());
			}
		}

		public Action OnPvPRewardsAvailableChanged = () => { };
		public Action OnSeasonStateChanged = () => { };

		public void SetSeasonData(int totalSeasonTime, int remainingSeasonTime, int totalPreseasonTime, int remainingPreseasonTime, int dailyResetTimeInSeconds)
		{
			PreSeasonTime = TimeSpanVO.EndsIn(totalPreseasonTime, remainingPreseasonTime);
			// The season timer covers only the main phase: with a 1000 s total season and a 200 s
			// pre-season it spans 800 s, counting down remainingSeasonTime.
			SeasonTime = TimeSpanVO.EndsIn(totalSeasonTime - totalPreseasonTime, remainingSeasonTime);

			dailyResetTime = TimeHelper.GetClientNow().AddSeconds(dailyResetTimeInSeconds);

			// Remaining season 500 with pre-season 0 gives Season. Remaining season 0 gives
			// NoSeasonPlanned whatever the pre-season value.
			EPvPSeasonStates newState = EPvPSeasonStates.NoSeasonPlanned;
			if (remainingSeasonTime > 0)
			{
				if (remainingPreseasonTime > 0)
				{
					newState = EPvPSeasonStates.PreSeason;
				}
				else
				{
					newState = EPvPSeasonStates.Season;
				}
			}

			// When the phase is unchanged, the running check stays registered; it reads the timer
			// properties on each tick, so it sees the timers just replaced.
			if (newState != SeasonState)
			{
				switch (newState)
				{
					case EPvPSeasonStates.PreSeason:
						SetupPreseason();
						break;
					case EPvPSeasonStates.Season:
						SetupSeason();
						break;
					case EPvPSeasonStates.NoSeasonPlanned:
						SetUpNoSeason();
						break;
				}
			}
		}

		public void SetRewardAvaible(bool rewardAvailable)
		{
			if (rewardAvailable != IsRewardAvailable)
			{
				IsRewardAvailable = rewardAvailable;
				OnPvPRewardsAvailableChanged();
			}
		}

		private void SetupSeason()
		{
			SeasonState = EPvPSeasonStates.Season;
			StartTimeCheck(CheckSeasonEnd);
		}

		private void SetupPreseason()
		{
			SeasonState = EPvPSeasonStates.PreSeason;
			StartTimeCheck(CheckPreSeasonEnd);
		}

		private void SetUpNoSeason()
		{
			SeasonState = EPvPSeasonStates.NoSeasonPlanned;
			CleanUpTimeChecks();
		}

		private void CheckPreSeasonEnd(float deltaTime)
		{
			if (!PreSeasonTime.IsRunning)
			{
				SetupSeason();
			}
		}

		private void CheckSeasonEnd(float deltaTime)
		{
			if (!SeasonTime.IsRunning)
			{
				SetUpNoSeason();
			}
		}

		private TimeCallbacks timers
		{
			get
			{
				return Things.Get<TimeCallbacks>();
			}
		}

		Action<float> activeCheckDelegate;

		private void StartTimeCheck(Action<float> checkDelegate)
		{
			CleanUpTimeChecks();

			activeCheckDelegate = checkDelegate;
			timers.UpdateEverySecondInSessionCallback.AddListener(checkDelegate);

			// Runs the check once right away, so a phase whose timer has already stopped advances
			// at once, for example pre-season straight into season.
			checkDelegate(0);
		}

		private void CleanUpTimeChecks()
		{
			if (activeCheckDelegate != null)
			{
				timers.UpdateEverySecondInSessionCallback.RemoveListener(activeCheckDelegate);
			}
		}
	}
}
