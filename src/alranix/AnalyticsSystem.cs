using System;

namespace alranix
{
    public static class AnalyticsSystem
    {
        public static DateTime dateTimeNow => DateTime.Now;

        // Seconds since 1970 UTC.
        public static ulong timeStamp => (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }
}
