/*
 * Lazily takes up to chunkSize items from the queue front. Items leave the queue only as the
 * result is enumerated.
 */
namespace dralaria.driver.perco.module.utils;

public static class QueueExtensions
{
    public static IEnumerable<T> DequeueChunk<T>(this Queue<T> queue, int chunkSize)
    {
        for (int i = 0; i < chunkSize && queue.Count > 0; i++)
        {
            yield return queue.Dequeue();
        }
    }
}
