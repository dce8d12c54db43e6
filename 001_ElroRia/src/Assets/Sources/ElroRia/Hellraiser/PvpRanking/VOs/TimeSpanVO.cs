/*
 * Describes a time window on the client clock. Start, End and TotalDuration are fixed when a
 * factory builds the object. RemainingDuration, IsRunning and Progress are recomputed from
 * TimeHelper.GetClientNow on every read. The private constructor always derives End as start plus
 * duration.
 */
using System;

using ElroRia.Hellraiser.Helpers.Utils;


namespace Assets.Sources.ElroRia.Hellraiser.PvpRanking.VOs
{
	public class TimeSpanVO
	{
		public DateTime Start { get; private set; }
		public DateTime End { get; private set; }
		public TimeSpan TotalDuration { get; private set; }
		public TimeSpan RemainingDuration
		{
			get
			{
				var remainingDuration = End.Subtract(TimeHelper.GetClientNow());
				// Once End has passed, the subtraction goes negative, so it is clamped to zero and
				// callers never see a negative remainder.
				if (remainingDuration.TotalSeconds < 0)
				{
					remainingDuration = new TimeSpan(0);
				}

				return remainingDuration;
			}
		}

		public bool IsRunning
		{
			get
			{
				DateTime now = TimeHelper.GetClientNow();
				return now >= Start && now <= End;
			}
		}


		private TimeSpanVO(DateTime start, TimeSpan duration)
		{
			Start = start;
			TotalDuration = duration;
			End = start.Add(TotalDuration);
		}

		public static TimeSpanVO EndsIn(int totalDurationInSeconds, int remainingDurationInSeconds)
		{
			// Example: total 600 and remaining 200 give a difference of 400, so Start is now minus
			// 400 s and End falls 200 s from now.
			var durationInSecondsDifference = totalDurationInSeconds - remainingDurationInSeconds;
			DateTime now = TimeHelper.GetClientNow();
			var startDate = now.Subtract(new TimeSpan(0, 0, durationInSecondsDifference));

			return new TimeSpanVO(startDate, new TimeSpan(0, 0, totalDurationInSeconds));
		}

		public static TimeSpanVO FromTo(DateTime start, DateTime end)
		{
			TimeSpan duration = end.Subtract(start);

			return new TimeSpanVO(start, duration);
		}

		public static TimeSpanVO From(DateTime start, int durationInSeconds)
		{
			return new TimeSpanVO(start, new TimeSpan(0, 0, durationInSeconds));
		}

		public float Progress
		{
			get
			{
				long currentTicks = TimeHelper.GetClientNow().Ticks;
				long startTicks = Start.Ticks;
				long endTicks = End.Ticks;

				// Progress is not clamped: before Start it is negative and after End it is above
				// 1.
				return (currentTicks - startTicks) / (float)(endTicks - startTicks);
			}
		}
	}
}
