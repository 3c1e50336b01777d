/*
 * Mutable value record for an access group: its id and name, the owning branch, reader and
 * schedule ids, an identifier string, a group type and a shared flag. The name and identifier
 * fields are nullable strings, so readers must allow for missing text.
 */
namespace dralaria.driver.solderel.module.api.models.data_contracts;

public record struct AccessGroup(
    int Id,
    string? Name,
    int BranchId,
    string? BranchName,
    int ReaderId,
    int ScheduleId,
    string? AccessGroupIdentifier,
    string? GroupType,
    bool Shared)
{
    public int Id { get; set; } = Id;
    public string? Name { get; set; } = Name;
    public int BranchId { get; set; } = BranchId;
    public string? BranchName { get; set; } = BranchName;
    public int ReaderId { get; set; } = ReaderId;
    public int ScheduleId { get; set; } = ScheduleId;
    public string? AccessGroupIdentifier { get; set; } = AccessGroupIdentifier;
    public string? GroupType { get; set; } = GroupType;
    public bool Shared { get; set; } = Shared;
}
