/*
 * Holds the pipeline settings; when nothing sets it, the array is empty rather than null.
 */
namespace DralaRia.Driver.Elsys.Options;

public class PollyOptions
{
    public PipelineOptions[] Polly { get; init; } = Array.Empty<PipelineOptions>();
}
