using System;

namespace ElroRia.RockyCore.RestService.Utils
{
    /// <summary>
    /// Server times are counted in seconds since the Unix epoch.
    /// </summary>
    public static class DateTimeHelper
    {
        public static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
