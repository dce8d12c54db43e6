/*
 * Times repeated calls of an action with a Stopwatch and returns the total elapsed time; with zero
 * or negative repeats the action never runs.
 */
using System;
using System.Diagnostics;

namespace ElroRia.Hellraiser.Helpers.Utils
{
    internal class WatchHelper
    {
        public static TimeSpan Measure(long repeats, Action toMeasure)
        {
            var watch = new Stopwatch();

            watch.Start();

            for (long i = 0; i < repeats; i++)
            {
                toMeasure();
            }

            watch.Stop();

            return watch.Elapsed;
        }
    }
}
