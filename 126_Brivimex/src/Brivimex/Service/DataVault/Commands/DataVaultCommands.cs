/*
 * Payload classes for the data vault commands, each tied through its Name attribute to a command
 * name in DataVaultAPI.Commands, so a command's arguments and its response carry the same name.
 * The argument classes hold JToken ids (get, delete), a query string with optional pagination
 * (query), or whole entries (set). The response classes hold entry lists or, for set,
 * modifications. Every class only forwards its constructors to an Entity* base collection type and
 * adds no members of its own.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Brivimex.Service.DataVault.Commands
{
    /// <summary>
    /// The list command has no argument class because DataVaultAPI gives EntriesList an ApiReturn
    /// but no ApiArgument.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesList)]
    public class DataVaultEntriesListResponse : EntityItems<DataVaultEntrySummary>
    {
        public DataVaultEntriesListResponse() { }
        public DataVaultEntriesListResponse(IEnumerable<DataVaultEntrySummary> items) : base(items) { }
    }

    /// <summary>
    /// Ids are JTokens, so any JSON value, such as a string, number or object, can name an entry.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesGet)]
    public class DataVaultEntriesGetArguments : EntityIDs<JToken>
    {
        public DataVaultEntriesGetArguments() { }
        public DataVaultEntriesGetArguments(JToken id) : base(id) { }
        public DataVaultEntriesGetArguments(IEnumerable<JToken> ids) : base(ids) { }
    }

    [Name(DataVaultAPI.Commands.EntriesGet)]
    public class DataVaultEntriesGetResponse : EntityItems<DataVaultEntry>
    {
        public DataVaultEntriesGetResponse() { }
        public DataVaultEntriesGetResponse(IEnumerable<DataVaultEntry> items) : base(items) { }
    }

    [Name(DataVaultAPI.Commands.EntriesQuery)]
    public class DataVaultEntriesQueryArguments : EntityQueryByString
    {
        public DataVaultEntriesQueryArguments() { }
        /// <summary>
        /// When pagination is omitted, null is passed on to EntityQueryByString unchanged.
        /// </summary>
        public DataVaultEntriesQueryArguments(string query, Pagination pagination = null) : base(query, pagination) { }
    }

    [Name(DataVaultAPI.Commands.EntriesQuery)]
    public class DataVaultEntriesQueryResponse : EntityItems<DataVaultEntry>
    {
        public DataVaultEntriesQueryResponse() { }
        public DataVaultEntriesQueryResponse(IEnumerable<DataVaultEntry> items) : base(items) { }
    }

    /// <summary>
    /// Set carries complete entries rather than ids; the single-item constructor wraps one entry
    /// into the base collection.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesSet)]
    public class DataVaultEntriesSetArguments : EntityItems<DataVaultEntry>
    {
        public DataVaultEntriesSetArguments() { }
        public DataVaultEntriesSetArguments(DataVaultEntry item) : base(item) { }
        public DataVaultEntriesSetArguments(IEnumerable<DataVaultEntry> items) : base(items) { }
    }

    /// <summary>
    /// One change for each entry set: the old value is null for an entry that was added.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesSet)]
    public class DataVaultEntriesSetResponse : EntityModifications<DataVaultEntry>
    {
    }

    /// <summary>
    /// Delete takes the same kind of JToken ids as get; the response returns the removed entries
    /// themselves rather than just their ids.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesDelete)]
    public class DataVaultEntriesDeleteArguments : EntityIDs<JToken>
    {
        public DataVaultEntriesDeleteArguments() { }
        public DataVaultEntriesDeleteArguments(JToken id) : base(id) { }
        public DataVaultEntriesDeleteArguments(IEnumerable<JToken> ids) : base(ids) { }
    }

    /// <summary>
    /// The entries that were deleted, with their values.
    /// </summary>
    [Name(DataVaultAPI.Commands.EntriesDelete)]
    public class DataVaultEntriesDeleteResponse : EntityItems<DataVaultEntry>
    {
        public DataVaultEntriesDeleteResponse() { }
        public DataVaultEntriesDeleteResponse(IEnumerable<DataVaultEntry> items) : base(items) { }
    }
}
