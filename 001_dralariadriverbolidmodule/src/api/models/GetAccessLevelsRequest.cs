/*
 * Request record with integer Offset and Count, both zero unless set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetAccessLevelsRequest : RequestWithToken
{
    public int Offset { get; set; }
    public int Count { get; set; }
}
