using System;

namespace ElroRia.Hellraiser.Helpers.Extensions
{
	/// <summary>
	/// Unix time of a date. Local dates are converted to UTC first, so DateTime.Now and
	/// DateTime.UtcNow give the same value.
	/// </summary>
	public static class DateTimeExtensions
	{
		private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		public static double ToUnixUtcTimeSeconds(this DateTime pDate)
		{
			return (pDate.ToUniversalTime() - UnixEpoch).TotalSeconds;
		}

		public static double ToUnixUtcTimeMilliseconds(this DateTime pDate)
		{
			return (pDate.ToUniversalTime() - UnixEpoch).TotalMilliseconds;
		}
	}
}
