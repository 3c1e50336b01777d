/*
 * Declares the payload of the entries-modified event: a list of entry modifications, with the same
 * shape as the set response.
 */
namespace Brivimex.Service.DataVault.Events
{
    [Name(DataVaultAPI.Events.EntriesModified)]
    public class DataVaultEntriesModifiedEvent : EntityModifications<DataVaultEntry>
    {
    }
}
