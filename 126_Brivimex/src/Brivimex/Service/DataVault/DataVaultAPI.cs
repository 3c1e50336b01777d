/*
 * Declares the data vault endpoint: ApiEndpoint receives its name and base signature, and nested
 * classes hold the command and event names, each annotated with its argument and return payload
 * types. The payload classes carry matching Name attributes, so this class and those classes must
 * agree on every string. A renamed constant is picked up by both sides because both refer to the
 * same constants.
 */
using Brivimex.API;
using Brivimex.Service.DataVault.Commands;
using Brivimex.Service.DataVault.Events;

namespace Brivimex.Service.DataVault
{
    /// <summary>
    /// The data vault service's endpoint: entries of any JSON value stored under a JSON id.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    public abstract class DataVaultAPI
    {
        public const string Name = "data_vault";
        public const string SignatureBase = "/sys/data_vault";

        /// <summary>
        /// Built from SignatureBase through EndpointSignature's conversion from string, so the
        /// attribute and this field always describe the same path.
        /// </summary>
        public static readonly EndpointSignature Signature = SignatureBase;

        [ApiCommands]
        public abstract class Commands
        {
            /// <summary>
            /// A command with only ApiReturn takes no arguments.
            /// </summary>
            [ApiReturn(typeof(DataVaultEntriesListResponse))]
            public const string EntriesList = "data_vault_entries_list";

            [ApiArgument(typeof(DataVaultEntriesGetArguments)), ApiReturn(typeof(DataVaultEntriesGetResponse))]
            public const string EntriesGet = "data_vault_entries_get";

            [ApiArgument(typeof(DataVaultEntriesQueryArguments)), ApiReturn(typeof(DataVaultEntriesQueryResponse))]
            public const string EntriesQuery = "data_vault_entries_query";

            [ApiArgument(typeof(DataVaultEntriesSetArguments)), ApiReturn(typeof(DataVaultEntriesSetResponse))]
            public const string EntriesSet = "data_vault_entries_set";

            [ApiArgument(typeof(DataVaultEntriesDeleteArguments)), ApiReturn(typeof(DataVaultEntriesDeleteResponse))]
            public const string EntriesDelete = "data_vault_entries_delete";
        }

        [ApiEvents]
        public abstract class Events
        {
            /// <summary>
            /// For events, ApiReturn names the payload that is published when entries change.
            /// </summary>
            [ApiReturn(typeof(DataVaultEntriesModifiedEvent))]
            public const string EntriesModified = "data_vault_entries_modified";
        }
    }
}
