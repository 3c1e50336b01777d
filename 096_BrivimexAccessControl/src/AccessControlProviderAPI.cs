using Newtonsoft.Json;
using Brivimex.API;
using Brivimex.AccessControl.Commands;
using Brivimex.AccessControl.Events;
using Brivimex.AccessControl.Resources;

namespace Brivimex.AccessControl {
    /// <summary>Entry points for access control provider API.</summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class AccessControlProviderAPI {
        /// <summary>Copy of this endpoints name.</summary>
        public const string Name = "access_control_provider";
        /// <summary>Copy of this endpoints base signature.</summary>
        public const string SignatureBase = "/access/provider";

        /// <summary>Non-instantiable type.</summary>
        protected AccessControlProviderAPI() {
        }

        /// <summary>This endpoints signature.</summary>
        public readonly static EndpointSignature Signature = SignatureBase;

        /// <summary>Title attribute that knows about resources.</summary>
        public class TitleAttribute: System.TitleLocalizedAttribute {
            /// <summary>Initialize new attribute.</summary>
            public TitleAttribute() : base(typeof(AccessControlProviderAPITitle)) {
            }
        }

        /// <summary>Description attribute that knows about resources.</summary>
        public class DescriptionAttribute: System.DescriptionLocalizedAttribute {
            /// <summary>Initialize new attribute.</summary>
            public DescriptionAttribute() : base(typeof(AccessControlProviderAPIDescription)) {
            }
        }

        /// <summary>Commands this API defines.</summary>
        [ApiCommands]
        public abstract class Commands {
            /// <summary>Check multiple identifiers in one request.</summary>
            /// <signature>identifiers_access_check/signature.json</signature>
            [ApiArgument(typeof(IdentifiersAccessCheckArguments))]
            [ApiReturn(typeof(IdentifiersAccessCheckResponse))]
            [Title]
            [Description]
            public const string IdentifiersAccessCheck = "identifiers_access_check";

            /// <summary>Check access by identifier physical data.</summary>
            /// <signature>identifiers_access_check_by_data/signature.json</signature>
            [ApiArgument(typeof(IdentifiersAccessCheckByDataArguments))]
            [ApiReturn(typeof(IdentifiersAccessCheckByDataResponse))]
            [Title]
            [Description]
            public const string IdentifiersAccessCheckByData = "identifiers_access_check_by_data";

            /// <summary>Return access control list entries matching given conditions.</summary>
            /// <signature>acl_entries_get/signature.json</signature>
            [ApiArgument(typeof(AclEntriesGetArguments))]
            [ApiReturn(typeof(AclEntriesGetResponse))]
            [Title]
            [Description]
            public const string AclEntriesGet = "acl_entries_get";

            /// <summary>Return a snapshot of the access control list.</summary>
            /// <signature>acl_snapshot_get/signature.json</signature>
            [ApiArgument(typeof(AclSnapshotGetArguments))]
            [ApiReturn(typeof(AclSnapshotGetResponse))]
            [Title]
            [Description]
            public const string AclSnapshotGet = "acl_snapshot_get";

            /// <summary>Non-instantiable type.</summary>
            protected Commands() {
            }
        }

        /// <summary>Events raised by this API.</summary>
        [ApiEvents]
        public abstract class Events {
            /// <summary>This event is fired when one or more entries get modified.</summary>
            /// <signature>acl_entries_modified/signature.json</signature>
            [Title]
            [Description]
            [ApiReturn(typeof(AclEntriesModifiedEvent))]
            public const string AclEntriesModified = "acl_entries_modified";

            /// <summary>Non-instantiable type.</summary>
            protected Events() {
            }
        }
    }
}
