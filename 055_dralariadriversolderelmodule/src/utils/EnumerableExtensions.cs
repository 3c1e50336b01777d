/*
 * Wraps a collection in a lazy iterator that reports percentage progress as items are yielded.
 * Progress runs linearly from `from` to `to`, and a report is sent when it reaches the next step
 * threshold.
 */
using static System.MathF;

namespace dralaria.driver.solderel.module.utils;

public static class EnumerableExtensions
{
    public static IEnumerable<T> WithProgressReporting<T>(this ICollection<T> sequence, Action<int> reportProgress,
        int from = 0, int step = 10, int to = 100)
    {
        // Validate input
        if (sequence == null) throw new ArgumentNullException(nameof(sequence));
        // Rejects ranges too narrow for even one step. Being an iterator, these checks run on the
        // first MoveNext, not at the call.
        if (from + step > to) throw new ArgumentNullException(nameof(step));

        var completed = 0;
        var progress = from;
        var cursor = from;

        // Inform about progress starting
        reportProgress(progress);

        // With one item, t would divide by zero, so `to` is reported directly. An empty collection
        // gets only the starting report.
        if (sequence.Count == 1)
        {
            // Inform about progress completed
            reportProgress(to);

            // Yield first (and only) data from sequence
            yield return sequence.First();
        }
        else
        {
            foreach (var data in sequence)
            {
                // Calculation progress
                var t = completed++ / (sequence.Count - 1f);
                // This equals from + t*(to - from). With 5 items and 0..100, t is 0, .25, .5, .75,
                // 1, giving 0, 25, 50, 75, 100.
                progress = (int)(lerp(from, 0f, t) + t * to);

                // Cursor advances one step per report, so in the example above every item reports,
                // including a repeated 0.
                if (progress >= cursor)
                {
                    // Increment cursor
                    cursor += step;

                    // Inform about progress
                    reportProgress(progress);
                }

                yield return data;
            }
        }
    }

    private static float lerp(float a, float b, float k) => a + (b - a) * k;
}
