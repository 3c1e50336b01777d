/*
 * Provides sequence helpers: one wraps a collection so progress percentages are reported while it
 * is enumerated, the other gathers an async stream into a single PagedResponse page.
 */
namespace dralaria.driver.bolid.module.utils;

public static class EnumerableExtensions
{
    public static IEnumerable<T> WithProgressReporting<T>(
        this ICollection<T> sequence,
        Action<int> reportProgress,
        int from = 0,
        int step = 10,
        int to = 100)
    {
        if (sequence == null)
        {
            throw new ArgumentNullException(nameof(sequence));
        }

        if (from + step > to)
        {
            throw new ArgumentNullException(nameof(step));
        }

        var completed = 0;
        var percent = from;
        var cursor = from;
        reportProgress(percent);
        // One element would make Count - 1 zero in the fraction below, so `to` is reported
        // directly; an empty collection reports only `from`.
        if (sequence.Count == 1)
        {
            reportProgress(to);
            yield return sequence.First();
            yield break;
        }

        foreach (var x in sequence)
        {
            var f = (completed++) / (sequence.Count - 1f);
            // lerp(from, 0, f) is from * (1 - f), so percent moves linearly from `from` to `to`;
            // with 11 items and defaults, f steps 0, 0.1 … 1, giving 0, 10 … 100.
            percent = (int)(lerp(from, 0, f) + f * to);
            if (percent >= cursor)
            {
                reportProgress(cursor);
                cursor += step;
            }

            yield return x;
        }
    }

    /// <summary>
    /// Buffers the whole sequence into a single page, as the providers' GetAllPaged does.
    /// </summary>
    public static async IAsyncEnumerable<boilerplate.data.model.PagedResponse<T>> OnePage<T>(this IAsyncEnumerable<T> items)
    {
        var list = new List<T>();
        await foreach (var item in items)
            list.Add(item);

        yield return new boilerplate.data.model.PagedResponse<T>(new(list.Count, 0, list.Count), list);
    }

    private static float lerp(float a, float b, float k) => a + (b - a) * k;
}
