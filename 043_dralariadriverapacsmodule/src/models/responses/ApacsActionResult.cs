/*
 * Outcome of an action; both members are internal, so other assemblies cannot read them.
 */
namespace dralaria.driver.apacs.module.models.responses;

public record ApacsActionResult
{
    internal bool Success { get; set; }
    internal string Description { get; set; }
}
