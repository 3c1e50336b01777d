/*
 * Wraps a collection in a lazy iterator that reports progress at fixed steps while the items are
 * pulled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dralaria.driver.perco.module.utils
{
    public static class EnumerableExtensions
    {
        public static IEnumerable<T> WithProgressReporting<T>(this ICollection<T> sequence, Action<int> reportProgress, int from = 0, int step = 10, int to = 100)
        {
            if (sequence is null)
                throw new ArgumentNullException(nameof(sequence));

            // Rejects a range too narrow for one step, for example from 95, step 10, to 100.
            if ((from + step) > to)
                throw new ArgumentNullException(nameof(step));

            var completed = 0;
            var progress = from;
            int cursor = from;

            // As an iterator, nothing runs until the first item is requested; then the starting
            // value is reported, and an empty collection reports only this.
            reportProgress(progress);

            // A single item cannot divide by Count − 1, so it reports the end value at once.
            if (sequence.Count == 1)
            {
                reportProgress(to);
                yield return sequence.First();
            }
            else
            {
                foreach (var item in sequence)
                {
                    var k = completed++ / (sequence.Count - 1f);
                    // This works out to from + k·(to − from). With 0, 10, 100 and 11 items, k
                    // rises by 0.1 and progress goes 0, 10, … 100, and the cursor reports each
                    // value once.
                    progress = (int)(lerp(from, 0f, k) + k * to);

                    if (progress >= cursor)
                    {
                        reportProgress(cursor);
                        cursor += step;
                    }

                    yield return item;
                }
            }
        }

        private static float lerp(float a, float b, float k)
            => a + (b - a) * k;

    }
}
