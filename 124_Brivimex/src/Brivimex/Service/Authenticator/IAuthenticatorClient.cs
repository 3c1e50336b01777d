/*
 * Declares the client contract for a remote authenticator. It offers event subscriptions for
 * authentication, bus authorization and user changes. It also offers request methods for logging
 * in, authorizing bus topics, resolving principals, and reading or changing users and groups.
 * Every request returns a Task of MqttResult wrapping its response and takes optional
 * RequestParameters as its last argument. Because the contract extends IAuthenticator, a client
 * can be handed to UserPrincipalResolver, which calls the argument-object PrincipalResolve from
 * that base interface rather than the name-based one declared here.
 */
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Authenticator.Commands;
using Brivimex.Service.Authenticator.Events;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace Brivimex.Service.Authenticator
{
    public interface IAuthenticatorClient
        : IRemoteEndpoint
        , IAuthenticator
    {
        /// <summary>
        /// Each property exposes a subscription for one event type, separate from the request and
        /// response methods below.
        /// </summary>
        IDeliverySubscription<AuthenticatedEvent> Authenticated { get; }
        IDeliverySubscription<AuthenticationFailedEvent> AuthenticationFailed { get; }
        IDeliverySubscription<BusAuthorizedEvent> BusAuthorized { get; }
        IDeliverySubscription<BusAuthorizationDeniedEvent> BusAuthorizationDenied { get; }
        IDeliverySubscription<UsersModifiedEvent> UsersModified { get; }

        /// <summary>
        /// Takes the caller's network endpoint in addition to the name and password.
        /// </summary>
        Task<MqttResult<AuthenticateResponse>> Authenticate(string name, string password, IPEndPoint endpoint, RequestParameters? parameters = default);

        /// <summary>
        /// Subscribe and publish checks each come in a single-topic overload and a sequence
        /// overload, and all of them yield BusAuthorizeResponse. BusAuthorize below covers both
        /// directions in one call.
        /// </summary>
        Task<MqttResult<BusAuthorizeResponse>> BusAuthorizeSubscribe(string name, string subscribeTopic, RequestParameters? parameters = default);
        Task<MqttResult<BusAuthorizeResponse>> BusAuthorizeSubscribe(string name, IEnumerable<string> subscribeTopics, RequestParameters? parameters = default);

        Task<MqttResult<BusAuthorizeResponse>> BusAuthorizePublsh(string name, string publishTopic, RequestParameters? parameters = default);
        Task<MqttResult<BusAuthorizeResponse>> BusAuthorizePublsh(string name, IEnumerable<string> publishTopics, RequestParameters? parameters = default);

        Task<MqttResult<BusAuthorizeResponse>> BusAuthorize(string name, IEnumerable<string> subscribeTopics, IEnumerable<string> publishTopics, RequestParameters? parameters = default);

        /// <summary>
        /// A name-based form wrapped in MqttResult, distinct from the PrincipalResolveArguments
        /// form reached through IAuthenticator.
        /// </summary>
        Task<MqttResult<PrincipalResolveResponse>> PrincipalResolve(string name, RequestParameters? parameters = default);

        Task<MqttResult<UsersListResponse>> UsersList(RequestParameters? parameters = default);
        /// <summary>
        /// Single-item reads return the User itself, while the plural reads return a dedicated
        /// response type.
        /// </summary>
        Task<MqttResult<User>> UserGet(string name, RequestParameters? parameters = default);
        Task<MqttResult<UsersGetResponse>> UsersGet(IEnumerable<string> names, RequestParameters? parameters = default);
        Task<MqttResult<UsersGetByCategoriesResponse>> UsersGetByCategory(string category, RequestParameters? parameters = default);
        Task<MqttResult<UsersGetByCategoriesResponse>> UsersGetByCategories(IEnumerable<string> categories, RequestParameters? parameters = default);
        /// <summary>
        /// The caller chooses the type of the correlation data through the generic parameter.
        /// </summary>
        Task<MqttResult<UsersGetByCorrelationDataResponse>> UsersGetByCorrelationData<T>(T correlationData, RequestParameters? parameters = default);
        /// <summary>
        /// Pagination is optional and comes before RequestParameters, so a caller passing only
        /// parameters must name that argument.
        /// </summary>
        Task<MqttResult<UsersQueryResponse>> UsersQuery(string query, Pagination? pagination = default, RequestParameters? parameters = default);

        /// <summary>
        /// Writing one user returns an EntityModification&lt;User&gt;, while deleting one returns
        /// the User.
        /// </summary>
        Task<MqttResult<EntityModification<User>>> UserSet(User item, RequestParameters? parameters = default);
        Task<MqttResult<UsersSetResponse>> UsersSet(IEnumerable<User> items, RequestParameters? parameters = default);
        Task<MqttResult<User>> UserDelete(string name, RequestParameters? parameters = default);
        Task<MqttResult<UsersDeleteResponse>> UsersDelete(IEnumerable<string> names, RequestParameters? parameters = default);

        Task<MqttResult<GroupsListResponse>> GroupsList(RequestParameters? parameters = default);
        Task<MqttResult<Group>> GroupGet(string name, RequestParameters? parameters = default);
        Task<MqttResult<GroupsGetResponse>> GroupsGet(IEnumerable<string> names, RequestParameters? parameters = default);
        Task<MqttResult<GroupsGetByCategoriesResponse>> GroupsGetByCategory(string category, RequestParameters? parameters = default);
        Task<MqttResult<GroupsGetByCategoriesResponse>> GroupsGetByCategories(IEnumerable<string> categories, RequestParameters? parameters = default);
        Task<MqttResult<GroupsQueryResponse>> GroupsQuery(string query, Pagination? pagination = default, RequestParameters? parameters = default);

        /// <summary>
        /// Group writes are internal, so only code in this assembly can call them, whereas the
        /// group reads above are public.
        /// </summary>
        internal Task<MqttResult<EntityModification<Group>>> GroupSet(Group item, RequestParameters? parameters = default);
        internal Task<MqttResult<GroupsSetResponse>> GroupsSet(IEnumerable<Group> items, RequestParameters? parameters = default);
        internal Task<MqttResult<Group>> GroupDelete(string name, RequestParameters? parameters = default);
        internal Task<MqttResult<GroupsDeleteResponse>> GroupsDelete(IEnumerable<string> names, RequestParameters? parameters = default);
    }
}
