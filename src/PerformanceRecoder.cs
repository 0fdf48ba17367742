/*
 * Stores one timing per name: SetStart writes 0 and SetEnd overwrites it with the given
 * milliseconds, so the last call wins.
 */
using System.Collections.Generic;

public static class PerformanceRecoder
{
    public static Dictionary<string, long> times = new Dictionary<string, long>();

    public static void SetStart(string name)
    {
        times[name] = 0;
    }

    public static void SetEnd(string name, long ms)
    {
        times[name] = ms;
    }
}
