// Stands in for the framework's time helper.
using System;

namespace SynaptikonFramework.Util
{
    public static class TimestampUtil
    {
        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long NowUnixTimestamp()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// Milliseconds to seconds.
        /// </summary>
        public static long JavascriptToUnixTimestamp(long milliseconds)
        {
            return milliseconds / 1000;
        }

        /// <summary>
        /// The local time of a unix timestamp in seconds.
        /// </summary>
        public static DateTime UnixTimestampToDate(long timestamp)
        {
            return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
        }
    }
}
