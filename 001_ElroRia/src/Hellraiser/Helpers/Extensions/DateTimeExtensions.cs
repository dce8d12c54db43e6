using System;

namespace ElroRia.Hellraiser.Helpers.Extensions
{
    /// <summary>
    /// Unix time of a DateTime, as the server counts it: since 1970-01-01 UTC. A local time is
    /// converted to UTC first.
    /// </summary>
    public static class DateTimeExtensions
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static double ToUnixUtcTimeSeconds(this DateTime pDateTime)
        {
            return (pDateTime.ToUniversalTime() - Epoch).TotalSeconds;
        }

        public static double ToUnixUtcTimeMilliseconds(this DateTime pDateTime)
        {
            return (pDateTime.ToUniversalTime() - Epoch).TotalMilliseconds;
        }
    }
}
