/*
 * Reports whether the absolute difference between the current Environment.TickCount and
 * previousTicks exceeds interval milliseconds.
 */
using System;

namespace dralaria.lib.onvif
{
    public class OnvifUtils
    {
        public static bool IsTimeOver(int previousTicks, int interval)
        {
            if (Math.Abs(Environment.TickCount - previousTicks) > interval)
            {
                return true;
            }
            return false;
        }
    }
}
