/*
 * Resize settings bound from configuration: a default size and format, plus overrides chosen by
 * matching Asm to the converter type's assembly name.
 */
namespace dralaria.lib.draw.model.options;

public class ConvertOptions
{
    public int TargetX { get; init; }
    public int TargetY { get; init; }
    public string? ResultFormat { get; init; }

    public Overrides[]? Overrides { get; init; }
}

public struct Overrides
{
    public string? Asm { get; init; }
    public int TargetX { get; init; }
    public int TargetY { get; init; }
    public string? ResultFormat { get; init; }
}
