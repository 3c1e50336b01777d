/*
 * Record request holding a token plus one IsIncludeItems flag, which is false unless set.
 */
namespace dralaria.driver.bolid.module.api.models;

public record GetSectionsCountRequest : RequestWithToken
{
    public bool IsIncludeItems { get; set; }
}
