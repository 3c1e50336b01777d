using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.AccessControl.Commands;
using Brivimex.AccessControl.Resources;

namespace Brivimex.AccessControl {
    /// <summary>Entry points for access control storage API.</summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class AccessControlStorageAPI {
        /// <summary>Copy of this endpoints name.</summary>
        public const string Name = "access_control_storage";
        /// <summary>Copy of this endpoints base signature.</summary>
        public const string SignatureBase = "/access/storage";

        /// <summary>Non-instantiable type.</summary>
        protected AccessControlStorageAPI() {
        }

        /// <summary>This endpoints signature.</summary>
        public readonly static EndpointSignature Signature = SignatureBase;

        /// <summary>Title attribute that knows about resources.</summary>
        public class TitleAttribute: System.TitleLocalizedAttribute {
            /// <summary>Initialize new attribute.</summary>
            public TitleAttribute() : base(typeof(AccessControlStorageAPITitle)) {
            }
        }

        /// <summary>Description attribute that knows about resources.</summary>
        public class DescriptionAttribute: System.DescriptionLocalizedAttribute {
            /// <summary>Initialize new attribute.</summary>
            public DescriptionAttribute() : base(typeof(AccessControlStorageAPIDescription)) {
            }
        }

        /// <summary>Commands this API defines.</summary>
        [ApiCommands]
        public abstract class Commands {
            /// <summary>Set multiple entries. Entries with same key replace previous ones.</summary>
            /// <signature>acl_entries_set/signature.json</signature>
            [ApiArgument(typeof(AclEntriesSetArguments))]
            [ApiReturn(typeof(AclEntriesSetResponse))]
            [Title]
            [Description]
            public const string AclEntriesSet = "acl_entries_set";

            /// <summary>Delete multiple entries identified by full key.</summary>
            /// <signature>acl_entries_delete/signature.json</signature>
            [ApiArgument(typeof(AclEntriesDeleteArguments))]
            [ApiReturn(typeof(AclEntriesDeleteResponse))]
            [Title]
            [Description]
            public const string AclEntriesDelete = "acl_entries_delete";

            /// <summary>Non-instantiable type.</summary>
            protected Commands() {
            }
        }
    }
}
