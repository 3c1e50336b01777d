/*
 * Carries one progress report: a percentage, a node name and an optional error text.
 */
namespace dralaria.primitives.dto
{
    public record struct ConfigProgress(float Percent,string NodeName, string? Error);
}
