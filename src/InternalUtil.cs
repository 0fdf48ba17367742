/*
 * Vibration call that ignores its duration, amplitude and repeat arguments and always uses
 * Handheld.Vibrate.
 */
using UnityEngine;

public class InternalUtil
{
    public static InternalUtil Instance = new InternalUtil();

    public void vibrate_start(long ms, int amplitude, int repeat)
    {
        Handheld.Vibrate();
    }
}
