using System;

namespace alranix
{
    public static class AnalyticsSystem
    {
        public static DateTime dateTimeNow
        {
            get { return DateTime.Now; }
        }

        // Seconds since 1970 UTC.
        public static ulong timeStamp
        {
            // Whole seconds only; the fraction is dropped.
            get { return (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }
    }
}
