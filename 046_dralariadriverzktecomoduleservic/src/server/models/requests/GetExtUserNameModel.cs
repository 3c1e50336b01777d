/*
 * Holds a command Id and a user number, and turns them into a query for the extuser table rows
 * whose Pin matches that number.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests;
public record struct GetExtUserNameModel(int Id, int UserId) : IPushIndexedMessage
{
    public int Id { get; set; } = Id;
    public int UserId { get; set; } = UserId;
    /// <summary>
    /// For Id 3 and UserId 42 this yields C:3:DATA QUERY
    /// tablename=extuser,fielddesc=*,filter=Pin=42, asking for every field.
    /// </summary>
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename=extuser,fielddesc=*,filter=Pin={UserId}";
}
