/*
 * Describes the authenticator service's API as metadata: the endpoint name and path, the command
 * and event names it accepts or emits, and the payload types bound to each. Every name is a string
 * constant. ApiArgument and ApiReturn attributes link each constant to the class carried in the
 * request or reply, and the ApiCommands and ApiEvents markers group them. The bare Title and
 * Description attributes used throughout resolve to the nested attribute classes declared here, so
 * all of them draw their text from the same two resource types.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Resources;
using System.Runtime.CompilerServices;

using Brivimex.API;
using Brivimex.Authentication;
using Brivimex.Service.Authenticator.Commands;
using Brivimex.Service.Authenticator.Events;
using Brivimex.Service.Authenticator.Resources;

namespace Brivimex.Service.Authenticator {
    /// <summary>
    /// Registers the endpoint under the name and path constants below. Attribute arguments must be
    /// compile-time constants, which is why both are const rather than readonly.
    /// </summary>
    [ApiEndpoint(Name, SignatureBase)]
    [Title]
    [Description]
    public abstract class AuthenticatorAPI {

        public const string Name = "authenticator";
        public const string SignatureBase = "/sys/auth";
        /// <summary>
        /// Built once during type initialization by an explicit conversion of the path string, so
        /// callers get a typed signature without repeating the conversion.
        /// </summary>
        public static readonly EndpointSignature Signature = (EndpointSignature)SignatureBase;

        /// <summary>
        /// Because this class is nested, a bare Title attribute anywhere inside AuthenticatorAPI
        /// binds here, including on the command and event constants, and passes
        /// AuthenticatorAPITitle as the resource type.
        /// </summary>
        public class TitleAttribute : System.TitleLocalizedAttribute {
            public TitleAttribute()
                : base(
                    typeof(AuthenticatorAPITitle)
                ) {
            }
        }

        /// <summary>
        /// Same arrangement as TitleAttribute, with AuthenticatorAPIDescription as the resource
        /// type.
        /// </summary>
        public class DescriptionAttribute : System.DescriptionLocalizedAttribute {
            public DescriptionAttribute()
                : base(
                    typeof(AuthenticatorAPIDescription)
                ) {
            }
        }

        /// <summary>
        /// Each constant's value is the command name matched on the wire, so changing a value
        /// changes the protocol, while renaming the constant does not.
        /// </summary>
        [ApiCommands]
        public abstract class Commands {

            [ApiArgument(typeof(AuthenticateArguments))]
            [Title]
            [Description]
            public const string Authenticate = "auth_authenticate";

            [ApiArgument(typeof(BusAuthorizeArguments))]
            [Title]
            [Description]
            public const string BusAuthorize = "auth_bus_authorize";

            [ApiArgument(typeof(PrincipalResolveArguments))]
            [Title]
            [Description]
            public const string PrincipalResolve = "auth_principal_resolve";

            /// <summary>
            /// Declares only a reply type and no argument type. GroupsList follows the same
            /// pattern.
            /// </summary>
            [ApiReturn(typeof(UsersListResponse))]
            [Title]
            [Description]
            public const string UsersList = "auth_users_list";

            [ApiArgument(typeof(UsersGetArguments))]
            [ApiReturn(typeof(UsersGetResponse))]
            [Title]
            [Description]
            public const string UsersGet = "auth_users_get";

            [ApiArgument(typeof(UsersGetByCategoriesArguments))]
            [ApiReturn(typeof(UsersGetByCategoriesResponse))]
            [Title]
            [Description]
            public const string UsersGetByCategories = "auth_users_get_by_categories";

            [ApiArgument(typeof(UsersGetByCorrelationDataArguments))]
            [ApiReturn(typeof(UsersGetByCorrelationDataResponse))]
            [Title]
            [Description]
            public const string UsersGetByCorrelationData = "auth_users_get_by_correlation_data";

            [ApiArgument(typeof(UsersQueryArguments))]
            [ApiReturn(typeof(UsersQueryResponse))]
            [Title]
            [Description]
            public const string UsersQuery = "auth_users_query";

            [ApiArgument(typeof(UsersSetArguments))]
            [ApiReturn(typeof(UsersSetResponse))]
            [Title]
            [Description]
            public const string UsersSet = "auth_users_set";

            [ApiArgument(typeof(UsersDeleteArguments))]
            [ApiReturn(typeof(UsersDeleteResponse))]
            [Title]
            [Description]
            public const string UsersDelete = "auth_users_delete";

            [ApiReturn(typeof(GroupsListResponse))]
            [Title]
            [Description]
            public const string GroupsList = "auth_groups_list";

            [ApiArgument(typeof(GroupsGetArguments))]
            [ApiReturn(typeof(GroupsGetResponse))]
            [Title]
            [Description]
            public const string GroupsGet = "auth_groups_get";

            [ApiArgument(typeof(GroupsGetByCategoriesArguments))]
            [ApiReturn(typeof(GroupsGetByCategoriesResponse))]
            [Title]
            [Description]
            public const string GroupsGetByCategories = "auth_groups_get_by_categories";

            [ApiArgument(typeof(GroupsQueryArguments))]
            [ApiReturn(typeof(GroupsQueryResponse))]
            [Title]
            [Description]
            public const string GroupsQuery = "auth_groups_query";

            /// <summary>
            /// Unlike the other commands, this one and GroupsDelete are internal, so outside
            /// assemblies cannot reference the constant. Their names also start with a dollar sign.
            /// </summary>
            [ApiArgument(typeof(GroupsSetArguments))]
            [ApiReturn(typeof(GroupsSetResponse))]
            [Title]
            [Description]
            internal const string GroupsSet = "$auth_groups_set";

            [ApiArgument(typeof(GroupsDeleteArguments))]
            [ApiReturn(typeof(GroupsDeleteResponse))]
            [Title]
            [Description]
            internal const string GroupsDelete = "$auth_groups_delete";
        }

        /// <summary>
        /// Event constants carry only ApiReturn, naming the payload class published with each
        /// event. The values match the Name attributes on those classes.
        /// </summary>
        [ApiEvents]
        public abstract class Events {

            [ApiReturn(typeof(AuthenticatedEvent))]
            [Title]
            [Description]
            public const string Authenticated = "authenticated";

            [ApiReturn(typeof(AuthenticationFailedEvent))]
            [Title]
            [Description]
            public const string AuthenticationFailed = "authentication_failed";

            [ApiReturn(typeof(BusAuthorizedEvent))]
            [Title]
            [Description]
            public const string BusAuthorized = "bus_authorized";

            [ApiReturn(typeof(BusAuthorizationDeniedEvent))]
            [Title]
            [Description]
            public const string BusAuthorizationDenied = "bus_authorization_denied";

            [ApiReturn(typeof(UsersModifiedEvent))]
            [Title]
            [Description]
            public const string UsersModified = "users_modified";
        }
    }
}
