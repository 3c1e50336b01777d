// Auto-Generated

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Events;
using Brivimex.Segment.Service.Storage.ProductionCalendar;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Commands;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	internal class StorageProductionCalendarServiceClient :
		RemoteEndpoint,
		IStorageProductionCalendarServiceClient
	{
		/// <summary>
		/// The base endpoint gets the production calendar API signature narrowed to the given node
		/// and the fixed name "production_calendar_manager". Every command below is sent through
		/// that endpoint.
		/// </summary>
		public StorageProductionCalendarServiceClient(
			IServiceContext context,
			string node = null,
			ILogger<IStorageProductionCalendarServiceClient> logger = null) :
			base(context, ProductionCalendarAPI.Signature.WithNode(node), "production_calendar_manager", logger)
		{
			// The four typed subscriptions are created once, from the Events member inherited from
			// RemoteEndpoint. The get-only properties therefore keep the same subscription objects
			// for the client's whole lifetime.
			ProductionCalendarsAdded = Events.CreateTypedSubscription<ProductionCalendarsAddedEvent>();
			ProductionCalendarsModified = Events.CreateTypedSubscription<ProductionCalendarsModifiedEvent>();
			ProductionCalendarsDeleted = Events.CreateTypedSubscription<ProductionCalendarsDeletedEvent>();
			ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
		}

		/// <summary>
		/// Being expression-bodied, this builds the metadata from the ProductionCalendarAPI type
		/// again on every read rather than caching it.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<ProductionCalendarAPI>();

		/// <summary>
		/// Event ProductionCalendarsAddedEvent.
		/// </summary>
		public IDeliverySubscription<ProductionCalendarsAddedEvent> ProductionCalendarsAdded { get; }

		/// <summary>
		/// Event ProductionCalendarsModifiedEvent.
		/// </summary>
		public IDeliverySubscription<ProductionCalendarsModifiedEvent> ProductionCalendarsModified { get; }

		/// <summary>
		/// Event ProductionCalendarsDeletedEvent.
		/// </summary>
		public IDeliverySubscription<ProductionCalendarsDeletedEvent> ProductionCalendarsDeleted { get; }

		/// <summary>
		/// Event EntityScopesModifiedEvent.
		/// </summary>
		public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }



		/// <summary>
		/// Command ProductionCalendars:List.
		/// </summary>
		public async Task<MqttResult<ProductionCalendarsListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
		{
			// Pagination may be null, which is the default, and it is wrapped in the list
			// arguments unchanged. The whole list response is returned as the result payload
			// without unpacking.
			var commandResult = base.Command<ProductionCalendarsListArguments>(
				new ProductionCalendarsListArguments(pagination), parameters);
			return await commandResult.AsMqttResult<ProductionCalendarsListResponse>();
		}

		/// <summary>
		/// Command ProductionCalendars:Get.
		/// </summary>
		public async Task<MqttResult<ProductionCalendarDto>> Get(Guid productionCalendarId, RequestParameters parameters)
		{
			// The Guid is turned into its string form and handed to the string overload, so every
			// single-item Get goes through one command path.
			return await Get(productionCalendarId.ToString(), parameters);
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<ProductionCalendarDto>>> Get(IEnumerable<Guid> productionCalendarsIds, RequestParameters parameters = null)
		{
			// Each Guid is projected to its string form and the sequence goes to the string-list
			// overload. Select is lazy, so the projection runs only when that overload or its
			// arguments enumerate it.
			return await Get(productionCalendarsIds.Select(x => x.ToString()), parameters);
		}

		/// <inheritdoc />
		public async Task<MqttResult<ProductionCalendarDto>> Get(string productionCalendarId, RequestParameters parameters)
		{
			// A Get command is sent carrying one id. Unlike the bulk overloads, the response is
			// unpacked down to a single element.
			var commandResult = base.Command<ProductionCalendarsGetArguments>(
				new ProductionCalendarsGetArguments(productionCalendarId), parameters);
			// The payload is the first element of Items. A null Items or an empty list yields a
			// null calendar through ?. and FirstOrDefault rather than an exception.
			return await commandResult.AsMqttResult<ProductionCalendarDto>(
				delivery => delivery.GetPayload<ProductionCalendarsGetResponse>().Items?.FirstOrDefault());
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<ProductionCalendarDto>>> Get(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null)
		{
			var commandResult = base.Command<ProductionCalendarsGetArguments>(
				new ProductionCalendarsGetArguments(productionCalendarsIds), parameters);
			// The bulk form keeps every returned item and passes Items through EmptyIfNull instead
			// of picking one element. The result's item count therefore follows the response, not
			// the number of ids sent.
			return await commandResult.AsMqttResult<IList<ProductionCalendarDto>>(
				delivery => delivery.GetPayload<ProductionCalendarsGetResponse>().Items.EmptyIfNull());
		}

		/// <inheritdoc />
		public async Task<MqttResult<ProductionCalendarDto>> Add(ProductionCalendarAddDto item, RequestParameters parameters = null)
		{
			// This sends the same Add command as the bulk overload but with a single item, and it
			// unpacks only the first returned calendar.
			var commandResult = base.Command<ProductionCalendarsAddArguments>(
				new ProductionCalendarsAddArguments(item), parameters);
			return await commandResult.AsMqttResult<ProductionCalendarDto>(
				delivery => delivery.GetPayload<ProductionCalendarsAddResponse>().Items?.FirstOrDefault());
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<ProductionCalendarDto>>> Add(IEnumerable<ProductionCalendarAddDto> items, RequestParameters parameters = null)
		{
			// The payload is every calendar in the Add response's Items, so the caller can match
			// created items to the inputs it sent.
			var commandResult = base.Command<ProductionCalendarsAddArguments>(
				new ProductionCalendarsAddArguments(items), parameters);
			return await commandResult.AsMqttResult<IList<ProductionCalendarDto>>(
				delivery => delivery.GetPayload<ProductionCalendarsAddResponse>().Items.EmptyIfNull());
		}

		/// <inheritdoc />
		public async Task<MqttResult<ProductionCalendarsModifyResponse>> Modify(ProductionCalendarModifyDto item, RequestParameters parameters = null)
		{
			// Modify does not unpack items: the raw modify response is the result payload for both
			// the single and the bulk overload.
			var commandResult = base.Command<ProductionCalendarsModifyArguments>(
				new ProductionCalendarsModifyArguments(item), parameters);
			return await commandResult.AsMqttResult<ProductionCalendarsModifyResponse>();
		}

		/// <inheritdoc />
		public async Task<MqttResult<ProductionCalendarsModifyResponse>> Modify(IEnumerable<ProductionCalendarModifyDto> items, RequestParameters parameters = null)
		{
			var commandResult = base.Command<ProductionCalendarsModifyArguments>(
				new ProductionCalendarsModifyArguments(items), parameters);
			return await commandResult.AsMqttResult<ProductionCalendarsModifyResponse>();
		}

		/// <summary>
		/// Command ProductionCalendars:Delete.
		/// </summary>
		public async Task<MqttResult<ProductionCalendarDto>> Delete(Guid productionCalendarId, RequestParameters parameters = null)
		{
			// Delete by Guid converts to a string and reuses the string overload, the same way Get
			// does.
			return await Delete(productionCalendarId.ToString(), parameters);
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<ProductionCalendarDto>>> Delete(IEnumerable<Guid> productionCalendarsIds, RequestParameters parameters = null)
		{
			// The Guids are mapped lazily to strings and the bulk string Delete sends them.
			return await Delete(productionCalendarsIds.Select(x => x.ToString()), parameters);
		}

		/// <inheritdoc />
		public async Task<MqttResult<ProductionCalendarDto>> Delete(string productionCalendarId, RequestParameters parameters = null)
		{
			// The returned payload is the first calendar in the delete response's Items, or null
			// if there are none.
			var commandResult = base.Command<ProductionCalendarsDeleteArguments>(
				new ProductionCalendarsDeleteArguments(productionCalendarId), parameters);
			return await commandResult.AsMqttResult<ProductionCalendarDto>(
				delivery => delivery.GetPayload<ProductionCalendarsDeleteResponse>().Items?.FirstOrDefault());
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<ProductionCalendarDto>>> Delete(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null)
		{
			// The bulk delete keeps the whole Items list of the delete response, passed through
			// EmptyIfNull.
			var commandResult = base.Command<ProductionCalendarsDeleteArguments>(
				new ProductionCalendarsDeleteArguments(productionCalendarsIds), parameters);
			return await commandResult.AsMqttResult<IList<ProductionCalendarDto>>(
				delivery => delivery.GetPayload<ProductionCalendarsDeleteResponse>().Items.EmptyIfNull());
		}
		/// <summary>
		/// Command scopes:get.
		/// </summary>
		public async Task<MqttResult<EntityScope>> ScopesGet(string productionCalendarId, RequestParameters parameters = null)
		{
			// Unlike the calendar commands, the scopes commands pass a tuple that pairs an
			// explicit command name, "scopes_get", with the arguments. The target-typed new builds
			// EntitiesScopesGetArguments from the single id.
			var commandResult = base.Command<EntitiesScopesGetArguments>(("scopes_get", new (productionCalendarId)), parameters);
			return await commandResult.AsMqttResult<EntityScope>(
				delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault());
		}

		/// <inheritdoc />
		public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null)
		{
			// This sends the same "scopes_get" command with all ids, and it returns every scope in
			// Items instead of the first.
			var commandResult = base.Command<EntitiesScopesGetArguments>(("scopes_get", new (productionCalendarsIds)), parameters);
			return await commandResult.AsMqttResult<IList<EntityScope>>(
				delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull());
		}

		/// <inheritdoc />
		public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
		{
			// The caller builds the scope arguments itself. They are sent under the command name
			// "scopes_set", and the response is returned as-is.
			var commandResult = base.Command<EntitiesScopesSetArguments>(("scopes_set", arguments), parameters);
			return await commandResult.AsMqttResult<EntitiesScopesSetResponse>();
		}

		/// <summary>
		/// Command ProductionCalendars:ProductionCalendarsQuery.
		/// </summary>
		public async Task<MqttResult<ProductionCalendarsQueryResponse>> ProductionCalendarsQuery(ProductionCalendarsQueryArguments arguments, RequestParameters parameters = null)
		{
			// The caller's query arguments are sent unchanged, with no command name given, and the
			// query response is not unpacked.
			var commandResult = base.Command<ProductionCalendarsQueryArguments>(
				arguments, parameters);
			return await commandResult.AsMqttResult<ProductionCalendarsQueryResponse>();
		}
	}
}
