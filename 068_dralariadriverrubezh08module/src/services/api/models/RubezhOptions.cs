/*
 * Timing settings with defaults: polling every 3 seconds, a heartbeat every 5 seconds, and a
 * heartbeat timeout of 5 seconds.
 */
namespace dralaria.driver.rubezh_08.module.services.api.models;

public record RubezhOptions()
{
    public TimeSpan PollingInterval { get; init; } = TimeSpan.FromSeconds(3);
    public TimeSpan HeartbeatInterval { get; init; } = TimeSpan.FromSeconds(5);
    public TimeSpan HeartbeatTimeout { get; init; } = TimeSpan.FromSeconds(5);
}
