/*
 * Defines the client contract for a remote production calendar storage endpoint. It offers change
 * subscriptions and asynchronous commands to list, get, add, modify, delete and query calendars
 * and to read or set their scopes, each reply wrapped in MqttResult. Most commands have
 * single-item and enumerable batch overloads. Get and Delete accept either Guid or string ids, and
 * every command takes an optional RequestParameters that defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.Bus.Mqtt;
using Brivimex.Segment.Service.Storage.Events;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Commands;
using Brivimex.Segment.Service.Storage.ProductionCalendar.Dto;
using Brivimex.Service;

namespace Brivimex.Segment.Service.Storage
{
	/// <summary>
	/// Extends IRemoteEndpoint, like the operator and operator group clients.
	/// </summary>
	public interface IStorageProductionCalendarServiceClient : IRemoteEndpoint
	{
		/// <summary>
		/// Added, modified and deleted calendars each have their own event type, so a listener
		/// subscribes to each one separately.
		/// </summary>
		public IDeliverySubscription<ProductionCalendarsAddedEvent>    ProductionCalendarsAdded   { get; }
		public IDeliverySubscription<ProductionCalendarsModifiedEvent> ProductionCalendarsModified { get; }
		public IDeliverySubscription<ProductionCalendarsDeletedEvent>  ProductionCalendarsDeleted { get; }
		/// <summary>
		/// Scope changes share EntityScopesModifiedEvent with the other storage clients.
		/// </summary>
		public IDeliverySubscription<EntityScopesModifiedEvent>     ScopesModified    { get; }
		
		/// <summary>
		/// Pagination defaults to null, so List can be called with no arguments.
		/// </summary>
		Task<MqttResult<ProductionCalendarsListResponse>>  List(Pagination          pagination = null, RequestParameters parameters = null);

		
		/// <summary>
		/// A single id returns one ProductionCalendarDto, and an enumerable returns an IList. Guid
		/// and string ids have parallel overloads.
		/// </summary>
		Task<MqttResult<ProductionCalendarDto>>            Get(Guid          productionCalendarId,   RequestParameters parameters = null);
		Task<MqttResult<IList<ProductionCalendarDto>>>     Get(IEnumerable<Guid> productionCalendarsIds, RequestParameters parameters = null);
		Task<MqttResult<ProductionCalendarDto>>            Get(string         productionCalendarId,   RequestParameters parameters = null);
		Task<MqttResult<IList<ProductionCalendarDto>>>     Get(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null);

		/// <summary>
		/// Add returns the resulting DTOs, matching the shape of its input.
		/// </summary>
		Task<MqttResult<ProductionCalendarDto>>            Add(ProductionCalendarAddDto          item,  RequestParameters parameters = null);
		Task<MqttResult<IList<ProductionCalendarDto>>>     Add(IEnumerable<ProductionCalendarAddDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Both Modify overloads return the same ProductionCalendarsModifyResponse instead of DTOs.
		/// </summary>
		Task<MqttResult<ProductionCalendarsModifyResponse>>        Modify(ProductionCalendarModifyDto          item,  RequestParameters parameters = null);
		Task<MqttResult<ProductionCalendarsModifyResponse>> Modify(IEnumerable<ProductionCalendarModifyDto> items, RequestParameters parameters = null);
		
		/// <summary>
		/// Delete mirrors Get's four overloads and return shapes.
		/// </summary>
		Task<MqttResult<ProductionCalendarDto>>            Delete(Guid          productionCalendarId,   RequestParameters parameters = null);
		Task<MqttResult<IList<ProductionCalendarDto>>>     Delete(IEnumerable<Guid> productionCalendarsIds, RequestParameters parameters = null);
		Task<MqttResult<ProductionCalendarDto>>            Delete(string         productionCalendarId,   RequestParameters parameters = null);
		Task<MqttResult<IList<ProductionCalendarDto>>>     Delete(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null);

		/// <summary>
		/// Querying is named ProductionCalendarsQuery and takes a single arguments object, whereas
		/// the operator clients name it Query.
		/// </summary>
		Task<MqttResult<ProductionCalendarsQueryResponse>>      ProductionCalendarsQuery                (ProductionCalendarsQueryArguments productionCalendarsIds, RequestParameters parameters = null);
		
		/// <summary>
		/// Scope reads accept only string ids. ScopesSet takes one arguments object instead of
		/// single and batch overloads.
		/// </summary>
		Task<MqttResult<EntityScope>>     ScopesGet(string productionCalendarId,   RequestParameters parameters = null);
		Task<MqttResult<IList<EntityScope>>>     ScopesGet(IEnumerable<string> productionCalendarsIds, RequestParameters parameters = null);
		Task<MqttResult<EntitiesScopesSetResponse>>    ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null);
	}
}
