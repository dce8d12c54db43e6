/*
 * Tracks the countdown for one chaos merge entry, identified by Id and carrying a star count, and
 * prices skipping the rest of the wait in soft currency. Tick lowers RemainingTime, recomputes the
 * skip price and raises OnTick with the whole seconds left. GetDataVO and Clone round-trip the
 * state through ChaosMergeDataVO, and a clone starts with no OnTick subscribers.
 */
using System;
using System.Collections;
using Core.Localization;
using ElroRia.Hellraiser.Account.VOs;
using UnityEngine;

namespace ElroRia.Hellraiser.Actors.Common.Controllers
{
	public class ChaosMergeDataModel
	{
		public event Action<ChaosMergeDataModel, int> OnTick;

		private Currency _skipPrice = new Currency(CurrencyType.SoftCurrency, 0);
		
		public int Id { get; private set; }
		public int Stars { get; private set; }
		public float RemainingTime { get; private set; }
		public Currency SkipPrice => _skipPrice;

		public ChaosMergeDataModel(ChaosMergeDataVO pData)
		{
			Id = pData.id;
			Stars = pData.chaosMergeStars;
			RemainingTime = pData.chaosMergeRemainingTime;
			
			_skipPrice.Amount = CalculateSkipCost();
		}

		public ChaosMergeDataModel Clone()
		{
			var clone = new ChaosMergeDataModel(GetDataVO());
			return clone;
		}

		public ChaosMergeDataVO GetDataVO()
		{
			return new ChaosMergeDataVO
			{
				id = Id,
				chaosMergeStars = Stars,
				chaosMergeRemainingTime = RemainingTime
			};
		}
		
		private int CalculateSkipCost()
		{
			if (RemainingTime <= 0)
			{
				return 0;
			}
			// The cast applies before the division, so minutes are whole and rounded down. For
			// example, 600.7 seconds gives 10 minutes and a cost of ceil(1 + 10^1.2154245) =
			// ceil(17.42) = 18, while any positive time under a minute costs 1.
			var timeInMinutes = (int)RemainingTime / 60;
			return Mathf.CeilToInt(1 + Mathf.Pow(timeInMinutes, 1.2154245f));
		}

		public virtual void Tick(float deltaSeconds)
		{
			RemainingTime -= deltaSeconds;

			// The truncating cast lets one last tick through when the time drops into (-1, 0).
			// From 0.5 with a delta of 1, the time becomes -0.5, the price falls to 0 and OnTick
			// receives 0. Later ticks raise nothing while RemainingTime keeps falling.
			if ((int)RemainingTime >= 0)
			{
				_skipPrice.Amount = CalculateSkipCost();
				DispatchOnTick();
			}
		}

		private void DispatchOnTick()
		{
			if (OnTick != null)
			{
				OnTick(this, (int)RemainingTime);
			}
		}

		public bool isReady()
		{
			return RemainingTime <= 0;
		}
		
		public string GetLocalizedTimeRemaining()
		{
			var totalSeconds = (int)RemainingTime;

			var hours = totalSeconds / 3600;
			var minutes = (totalSeconds / 60) % 60;
			var seconds = (totalSeconds) % 60;

			// For example, 3725 seconds gives 1 hour, 2 minutes and 5 seconds, so the hour-minute
			// key is used and the seconds are not shown.
			if (hours >= 1)
			{
				var keyHourMinutes = "chaos_icon_Hour_Minutes"; // hh:mm
				var parametersHourMinutes = new Hashtable();
				parametersHourMinutes.Add("{HH}", hours);
				parametersHourMinutes.Add("{MM}", minutes);
				return Localize.Text(keyHourMinutes, parametersHourMinutes);
			}
			else
			{
				var keyMinutesSeconds = "chaos_icon_Minutes_Seconds"; 
				var parameterMinutesSeconds = new Hashtable();
				parameterMinutesSeconds.Add("{MM}", minutes);
				parameterMinutesSeconds.Add("{SS}", seconds);
				return Localize.Text(keyMinutesSeconds, parameterMinutesSeconds);
			}			
		}

	}
}
