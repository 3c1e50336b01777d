/*
 * Holds a command Id and a user number, and turns them into a query for the user table rows whose
 * Pin matches that number.
 */
using dralaria.driver.zkteco.module.services.server.models.requests;

namespace dralaria.driver.zkteco.module.services.server.models.requests;
public record struct GetUserNameModel(int Id, int UserId) : IPushIndexedMessage
{
    public int Id { get; set; } = Id;
    public int UserId { get; set; } = UserId;
    /// <summary>
    /// The format differs from the extuser query only in its table name, so Id 3 and UserId 42
    /// yield C:3:DATA QUERY tablename=user,fielddesc=*,filter=Pin=42.
    /// </summary>
    public string GetCommand() => $"C:{Id}:DATA QUERY tablename=user,fielddesc=*,filter=Pin={UserId}";
}
