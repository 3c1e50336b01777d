/*
 * Record pairing an access point's Uid and Token, both empty strings by default.
 */
namespace dralaria.driver.axis.module.models;

public record AxisDBAccessPoint
{
    public string Uid { get; set; } = string.Empty;
    public string Token { get; set; } = string.Empty;
}
