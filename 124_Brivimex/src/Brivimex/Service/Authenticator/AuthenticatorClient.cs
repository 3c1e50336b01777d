/*
 * Acts as the caller-side proxy for a remote authenticator service reached over the MQTT bus. Each
 * operation packs its inputs into a command arguments object, sends it through the inherited
 * Command method with optional request parameters, and converts the reply into a typed MqttResult.
 * Single-item variants reuse the batch commands: they wrap one value in a one-element collection
 * and then take the first element of the reply. The IAuthenticator members delegate to the public
 * overloads and unwrap their results. Five typed event subscriptions are created once at
 * construction for callers to listen on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service.Authenticator.Commands;
using Brivimex.Service.Authenticator.Events;

namespace Brivimex.Service.Authenticator
{
	internal class AuthenticatorClient : RemoteEndpoint, IAuthenticatorClient, IAuthenticator
	{
		/// <summary>
		/// The optional node, null by default, is combined with the API signature through WithNode
		/// before it reaches the base endpoint, along with the literal "authenticator".
		/// </summary>
		public AuthenticatorClient(IServiceContext context, string? node = default, ILogger<AuthenticatorClient>? logger = default) : base(context, AuthenticatorAPI.Signature.WithNode(node), "authenticator", logger)
		{
			// Subscriptions are built from the inherited Events source and assigned only here, so
			// the get-only properties below each hold one subscription object per event type.
			this.Authenticated = Events.CreateTypedSubscription<AuthenticatedEvent>();
			this.AuthenticationFailed = Events.CreateTypedSubscription<AuthenticationFailedEvent>();
			this.BusAuthorized = Events.CreateTypedSubscription<BusAuthorizedEvent>();
			this.BusAuthorizationDenied = Events.CreateTypedSubscription<BusAuthorizationDeniedEvent>();
			this.UsersModified = Events.CreateTypedSubscription<UsersModifiedEvent>();
		}

		/// <summary>
		/// Metadata is taken from the AuthenticatorAPI type on each access rather than stored in a
		/// field.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<AuthenticatorAPI>();

		public IDeliverySubscription<AuthenticatedEvent> Authenticated { get; }
		public IDeliverySubscription<AuthenticationFailedEvent> AuthenticationFailed { get; }
		public IDeliverySubscription<BusAuthorizedEvent> BusAuthorized { get; }
		public IDeliverySubscription<BusAuthorizationDeniedEvent> BusAuthorizationDenied { get; }
		public IDeliverySubscription<UsersModifiedEvent> UsersModified { get; }

		public Task<MqttResult<AuthenticateResponse>> Authenticate(string name, string password, IPEndPoint endpoint, RequestParameters? parameters = default) => this.Command(new AuthenticateArguments(name, password, endpoint), parameters).AsMqttResult<AuthenticateResponse>();
		/// <summary>
		/// Explicit IAuthenticator implementation. It passes no RequestParameters, so calls made
		/// through this interface always use the default parameters, and the MqttResult is
		/// unwrapped into the bare response.
		/// </summary>
		async Task<AuthenticateResponse> IAuthenticator.Authenticate(AuthenticateArguments arguments) => (await this.Authenticate(arguments.Name, arguments.Password, arguments.Endpoint)).Unwrap();

		/// <summary>
		/// These overloads authorize one direction only. The subscribe forms pass default (null)
		/// for the publish topics, the publish forms pass null for the subscribe topics, and all of
		/// them funnel into BusAuthorize. A single topic becomes a one-element array.
		/// </summary>
		public Task<MqttResult<BusAuthorizeResponse>> BusAuthorizeSubscribe(string name, string subscribeTopic, RequestParameters? parameters = default) => this.BusAuthorize(name, new string[] { subscribeTopic }, default, parameters);
		public Task<MqttResult<BusAuthorizeResponse>> BusAuthorizeSubscribe(string name, IEnumerable<string> subscribeTopics, RequestParameters? parameters = default) => this.BusAuthorize(name, subscribeTopics, default, parameters);
		public Task<MqttResult<BusAuthorizeResponse>> BusAuthorizePublsh(string name, string publishTopic, RequestParameters? parameters = default) => this.BusAuthorize(name, default, new string[] { publishTopic }, parameters);
		public Task<MqttResult<BusAuthorizeResponse>> BusAuthorizePublsh(string name, IEnumerable<string> publishTopics, RequestParameters? parameters = default) => this.BusAuthorize(name, default, publishTopics, parameters);

		public Task<MqttResult<BusAuthorizeResponse>> BusAuthorize(string name, IEnumerable<string>? subscribeTopics, IEnumerable<string>? publishTopics, RequestParameters? parameters = default) => this.Command(new BusAuthorizeArguments(name, subscribeTopics, publishTopics), parameters).AsMqttResult<BusAuthorizeResponse>();
		/// <summary>
		/// The arguments expose TopicsSubscribe before TopicsPublish, which matches the parameter
		/// order of BusAuthorize.
		/// </summary>
		async Task<BusAuthorizeResponse> IAuthenticator.BusAuthorize(BusAuthorizeArguments arguments) => (await this.BusAuthorize(arguments.Name, arguments.TopicsSubscribe, arguments.TopicsPublish)).Unwrap();

		public Task<MqttResult<PrincipalResolveResponse>> PrincipalResolve(string name, RequestParameters? parameters = default) => this.Command(new PrincipalResolveArguments { Name = name }, parameters).AsMqttResult<PrincipalResolveResponse>();
		async Task<PrincipalResolveResponse> IAuthenticator.PrincipalResolve(PrincipalResolveArguments arguments) => (await this.PrincipalResolve(arguments.Name)).Unwrap();

		/// <summary>
		/// Listing sends the command by its name "auth_users_list" alone, with no arguments object,
		/// unlike the other user operations.
		/// </summary>
		public Task<MqttResult<UsersListResponse>> UsersList(RequestParameters? parameters = default) => this.Command("auth_users_list", parameters).AsMqttResult<UsersListResponse>();
		/// <summary>
		/// Reuses the batch get command with one name and projects the reply. If the payload is
		/// absent, or Items is null or empty, the null-conditional chain yields null, so a user
		/// that is not found comes back as a null User.
		/// </summary>
		public Task<MqttResult<User?>> UserGet(string name, RequestParameters? parameters = default) => this.Command(new UsersGetArguments(name), parameters).AsMqttResult<User?>(response => response.GetPayloadOptional<UsersGetResponse>()?.Items?.FirstOrDefault());
		public Task<MqttResult<UsersGetResponse>> UsersGet(IEnumerable<string> names, RequestParameters? parameters = default) => this.Command(new UsersGetArguments(names), parameters).AsMqttResult<UsersGetResponse>();

		/// <summary>
		/// The single category is wrapped in a one-element array and forwarded, so both overloads
		/// share the categories response type.
		/// </summary>
		public Task<MqttResult<UsersGetByCategoriesResponse>> UsersGetByCategory(string category, RequestParameters? parameters = default) => this.UsersGetByCategories(new string[] { category }, parameters);
		public Task<MqttResult<UsersGetByCategoriesResponse>> UsersGetByCategories(IEnumerable<string> categories, RequestParameters? parameters = default) => this.Command(new UsersGetByCategoriesArguments(categories), parameters).AsMqttResult<UsersGetByCategoriesResponse>();

		/// <summary>
		/// The generic correlation value goes straight to
		/// UsersGetByCorrelationDataArguments.Create, and T carries no constraint here.
		/// </summary>
		public Task<MqttResult<UsersGetByCorrelationDataResponse>> UsersGetByCorrelationData<T>(T correlationData, RequestParameters? parameters = default) => this.Command(UsersGetByCorrelationDataArguments.Create(correlationData), parameters).AsMqttResult<UsersGetByCorrelationDataResponse>();

		/// <summary>
		/// Pagination is optional; when it is omitted, null is passed through to the arguments.
		/// </summary>
		public Task<MqttResult<UsersQueryResponse>> UsersQuery(string query, Pagination? pagination = default, RequestParameters? parameters = default) => this.Command(new UsersQueryArguments(query, pagination), parameters).AsMqttResult<UsersQueryResponse>();

		/// <summary>
		/// Sends a one-item batch set and returns only the first entry of Changes, or null when the
		/// payload or its Changes list is missing or empty. UsersSet keeps every change of a batch
		/// write.
		/// </summary>
		public Task<MqttResult<EntityModification<User>>> UserSet(User item, RequestParameters? parameters = default) => this.Command(new UsersSetArguments(new User[] { item }), parameters).AsMqttResult<EntityModification<User>>(response => response.GetPayloadOptional<UsersSetResponse>()?.Changes?.FirstOrDefault());
		public Task<MqttResult<UsersSetResponse>> UsersSet(IEnumerable<User> items, RequestParameters? parameters = default) => this.Command(new UsersSetArguments(items), parameters).AsMqttResult<UsersSetResponse>();

		/// <summary>
		/// Like UserGet, deleting one name returns the first reported item, or null if none is
		/// reported.
		/// </summary>
		public Task<MqttResult<User?>> UserDelete(string name, RequestParameters? parameters = default) => this.Command(new UsersDeleteArguments(name), parameters).AsMqttResult<User?>(response => response.GetPayloadOptional<UsersDeleteResponse>()?.Items?.FirstOrDefault());
		public Task<MqttResult<UsersDeleteResponse>> UsersDelete(IEnumerable<string> names, RequestParameters? parameters = default) => this.Command(new UsersDeleteArguments(names), parameters).AsMqttResult<UsersDeleteResponse>();



		/// <summary>
		/// Groups are listed the same way as users, by the bare command name "auth_groups_list".
		/// </summary>
		public Task<MqttResult<GroupsListResponse>> GroupsList(RequestParameters? parameters = default) => this.Command("auth_groups_list", parameters).AsMqttResult<GroupsListResponse>();
		public Task<MqttResult<Group?>> GroupGet(string name, RequestParameters? parameters = default) => this.Command(new GroupsGetArguments(name), parameters).AsMqttResult<Group?>(response => response.GetPayloadOptional<GroupsGetResponse>()?.Items?.FirstOrDefault());
		public Task<MqttResult<GroupsGetResponse>> GroupsGet(IEnumerable<string> names, RequestParameters? parameters = default) => this.Command(new GroupsGetArguments(names), parameters).AsMqttResult<GroupsGetResponse>();

		public Task<MqttResult<GroupsGetByCategoriesResponse>> GroupsGetByCategory(string category, RequestParameters? parameters = default) => this.GroupsGetByCategories(new string[] { category }, parameters);
		public Task<MqttResult<GroupsGetByCategoriesResponse>> GroupsGetByCategories(IEnumerable<string> categories, RequestParameters? parameters = default) => this.Command(new GroupsGetByCategoriesArguments(categories), parameters).AsMqttResult<GroupsGetByCategoriesResponse>();

		public Task<MqttResult<GroupsQueryResponse>> GroupsQuery(string query, Pagination? pagination = default, RequestParameters? parameters = default) => this.Command(new GroupsQueryArguments(query, pagination), parameters).AsMqttResult<GroupsQueryResponse>();

		/// <summary>
		/// Unlike their User counterparts, group set and delete are explicit IAuthenticatorClient
		/// implementations, so they can be called only through an IAuthenticatorClient reference
		/// and not on AuthenticatorClient directly. The single-item projection matches UserSet.
		/// </summary>
		Task<MqttResult<EntityModification<Group>>> IAuthenticatorClient.GroupSet(Group item, RequestParameters? parameters) => this.Command(new GroupsSetArguments(new Group[] { item }), parameters).AsMqttResult<EntityModification<Group>>(response => response.GetPayloadOptional<GroupsSetResponse>()?.Changes?.FirstOrDefault());
		Task<MqttResult<GroupsSetResponse>> IAuthenticatorClient.GroupsSet(IEnumerable<Group> items, RequestParameters? parameters) => this.Command(new GroupsSetArguments(items), parameters).AsMqttResult<GroupsSetResponse>();

		Task<MqttResult<Group?>> IAuthenticatorClient.GroupDelete(string name, RequestParameters? parameters) => this.Command(new GroupsDeleteArguments(name), parameters).AsMqttResult<Group?>(response => response.GetPayloadOptional<GroupsDeleteResponse>()?.Items?.FirstOrDefault());
		Task<MqttResult<GroupsDeleteResponse>> IAuthenticatorClient.GroupsDelete(IEnumerable<string> names, RequestParameters? parameters) => this.Command(new GroupsDeleteArguments(names), parameters).AsMqttResult<GroupsDeleteResponse>();
	}
}
