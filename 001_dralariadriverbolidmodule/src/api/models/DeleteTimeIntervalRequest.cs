/*
 * Record request holding a token plus one required time interval, which every initializer must
 * set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record DeleteTimeIntervalRequest : RequestWithToken
{
    public required TTimeInterval TimeInterval { get; set; }
}
