/*
 * Init-only settings; the defaults are 10 for the chunk size and three seconds for the collecting
 * interval.
 */
namespace DralaRia.Driver.Elsys.Options;

public class ElsysOptions
{
    public int MaxIntentItemsChunkSize { get; init; } = 10;

    public TimeSpan MaxIntentCollectingInterval { get; init; } =
        TimeSpan.FromSeconds(3);
}
