/*
 * Cortex event as a record struct holding `to`, compared by value.
 */
namespace dralaria.driver.cortex.module.api.models
{
    public record struct CortexConnected(string to) : ICortexEvent;
}
