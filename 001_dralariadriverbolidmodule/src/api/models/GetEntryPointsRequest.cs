/*
 * Record request holding a token plus integer Offset and Count fields, which are zero unless set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetEntryPointsRequest : RequestWithToken
{
    public int Offset { get; set; }

    public int Count { get; set; }
}
