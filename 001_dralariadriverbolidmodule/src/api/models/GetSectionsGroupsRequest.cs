/*
 * Record request holding a token, an IsIncludeItems flag, and integer Offset and Count fields.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetSectionsGroupsRequest : RequestWithToken
{
    public bool IsIncludeItems { get; set; }

    public int Offset { get; set; }

    public int Count { get; set; }
}
