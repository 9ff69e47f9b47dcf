/*
 * Sorts a duration into one of five coarse label buckets by its total seconds, and each upper
 * bound counts as inside its bucket.
 */
using System;

namespace MiraLor.Utils.Analytics;

internal static class TimeSpanAnalyticsExtensions
{
    public static string ToAnalyticsInterval(this TimeSpan lifetime)
    {
        double seconds = lifetime.TotalSeconds;

        // Exactly 2 seconds lands here, while 2.5 seconds falls to the next bucket.
        if (seconds <= 2)
        {
            return "Between0and2sec";
        }

        if (seconds <= 5)
        {
            return "Between2and5sec";
        }

        if (seconds <= 10)
        {
            return "Between5and10sec";
        }

        if (seconds <= 20)
        {
            return "Between10and20sec";
        }

        return "Above20sec";
    }
}
