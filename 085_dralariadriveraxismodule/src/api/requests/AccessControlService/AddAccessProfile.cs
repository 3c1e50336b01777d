/*
 * Builds an access-control request that adds access profiles. Instances come only from the Create
 * overloads, and Content wraps the stored list in a SetAccessProfileRoot.
 */
using dralaria.driver.axis.module.api.requests.AccessControlService.SetAccessProfileRequestData;

namespace dralaria.driver.axis.module.api.requests.AccessControlService;
public record AddAccessProfile : AccessControlRequest
{
    private List<AddAccessProfileData> _accessProfiles = [];

    private AddAccessProfile()
    {
    }

    /// <summary>
    /// Stores the caller's list as is, so later edits to that list show up in Content.
    /// </summary>
    public static AddAccessProfile Create(List<AddAccessProfileData> accessProfiles)
    { return new() { _accessProfiles = accessProfiles }; }

    public static AddAccessProfile Create(AddAccessProfileData accessProfile)
    { return new() { _accessProfiles = [ accessProfile ] }; }

    public override object Content => new SetAccessProfileRoot(_accessProfiles);
}
