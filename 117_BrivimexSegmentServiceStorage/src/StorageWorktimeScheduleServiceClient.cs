/*
 * Client for the worktime schedule storage endpoint, reached under the "worktime_schedule_manager"
 * name on the API signature bound to a chosen node. Each operation wraps typed arguments in a
 * Command, sends it with optional request parameters, and maps the reply into an MqttResult. The
 * Guid overloads of get, get-by-subject and delete format ids as strings and delegate, so only the
 * string forms build those commands. Single-item forms keep the first reply item, and list forms
 * keep the whole set.
 */
using Microsoft.Extensions.Logging;

using Brivimex.API;
using Brivimex.API.Commands;
using Brivimex.API.Events;
using Brivimex.API.Metadata;
using Brivimex.Bus.Mqtt;
using Brivimex.Service;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivimex.Segment.Service.Storage
{
	public class StorageWorktimeScheduleServiceClient : RemoteEndpoint, IStorageWorktimeScheduleServiceClient
	{
		/// <summary>
		/// The node is applied to the WorktimeScheduleAPI signature with WithNode before the base
		/// endpoint is built. The factory passes either its own service node or the caller's node.
		/// </summary>
		public StorageWorktimeScheduleServiceClient(IServiceContext context, string node = null, ILogger<IStorageWorktimeScheduleServiceClient> logger = null)
			: base(context, Segment.Service.Storage.WorktimeSchedule.WorktimeScheduleAPI.Signature.WithNode(node), "worktime_schedule_manager", logger)
		{
			// All four subscriptions are created here and held in get-only properties. Callers
			// reach added, modified and deleted schedule events, plus entity scope changes,
			// through them.
			WorktimeSchedulesAdded = Events.CreateTypedSubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesAddedEvent>();
			WorktimeSchedulesModified = Events.CreateTypedSubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesModifiedEvent>();
			WorktimeSchedulesDeleted = Events.CreateTypedSubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesDeletedEvent>();
			ScopesModified = Events.CreateTypedSubscription<EntityScopesModifiedEvent>();
		}
		/// <summary>
		/// Metadata comes from the same WorktimeScheduleAPI type whose signature the constructor
		/// uses, so the described API and the addressed endpoint match.
		/// </summary>
		public override IApiEndpointMetadata API => ApiMetadata.FromType<Segment.Service.Storage.WorktimeSchedule.WorktimeScheduleAPI>();

		public IDeliverySubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesAddedEvent> WorktimeSchedulesAdded { get; }
		public IDeliverySubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesModifiedEvent> WorktimeSchedulesModified { get; }
		public IDeliverySubscription<Segment.Service.Storage.WorktimeSchedule.Events.WorktimeSchedulesDeletedEvent> WorktimeSchedulesDeleted { get; }
		public IDeliverySubscription<EntityScopesModifiedEvent> ScopesModified { get; }

		/// <summary>
		/// Pagination and parameters may both be null and are passed on unchanged. The reply is
		/// decoded whole as a list response, not unpacked into items.
		/// </summary>
		public async Task<MqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesListResponse>> List(Pagination pagination = null, RequestParameters parameters = null)
		{
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesListArguments(pagination), parameters).AsMqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesListResponse>());
		}

		/// <summary>
		/// Unlike most overloads, parameters has no default here, so callers must pass it, even if
		/// only as null. Guid.ToString uses the default D format: 32 hex digits in five
		/// hyphen-separated groups, 36 characters in all.
		/// </summary>
		public async Task<MqttResult<Segment.Service.Storage.Dto.WorktimeScheduleDto>> Get(Guid worktimeScheduleId, RequestParameters parameters)
		{
			return (await Get(worktimeScheduleId.ToString(), parameters));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> Get(IEnumerable<Guid> worktimeSchedulesIds, RequestParameters parameters = null)
		{
			return (await Get(worktimeSchedulesIds.Select(x => x.ToString()), parameters));
		}

		public async Task<MqttResult<Segment.Service.Storage.Dto.WorktimeScheduleDto>> Get(string worktimeScheduleId, RequestParameters parameters)
		{
			// Sends one id and keeps only the first item. Items?.FirstOrDefault gives null both
			// when Items is null and when it is empty, so either case yields a null value inside
			// the result.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetArguments(worktimeScheduleId), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetResponse>().Items?.FirstOrDefault()));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> Get(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = null)
		{
			// All ids go into one command. Items passes through EmptyIfNull instead of
			// FirstOrDefault, so every returned schedule stays in the list.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetArguments(worktimeSchedulesIds), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetResponse>().Items.EmptyIfNull()));
		}

		/// <summary>
		/// Formats the Guid and delegates like Get does. The name is singular, but the result is
		/// still a list read from the by-subjects-ids response.
		/// </summary>
		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> GetBySubjectId(Guid subjectId, RequestParameters parameters)
		{
			return (await GetBySubjectId(subjectId.ToString(), parameters));
		}
		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> GetBySubjectsIds(IEnumerable<Guid> subjectsIds, RequestParameters parameters = null)
		{
			return (await GetBySubjectsIds(subjectsIds.Select(x => x.ToString()), parameters));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> GetBySubjectId(string subjectId, RequestParameters parameters)
		{
			// A single subject id uses the same by-subjects-ids arguments type as many ids. Both
			// overloads therefore send one command kind and decode one response type.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetBySubjectsIdsArguments(subjectId), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetBySubjectsIdsResponse>().Items.EmptyIfNull()));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> GetBySubjectsIds(IEnumerable<string> subjectsIds, RequestParameters parameters = null)
		{
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetBySubjectsIdsArguments(subjectsIds), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesGetBySubjectsIdsResponse>().Items.EmptyIfNull()));
		}

		public async Task<MqttResult<Segment.Service.Storage.Dto.WorktimeScheduleDto>> Add(Segment.Service.Storage.Dto.WorktimeScheduleAddDto item, RequestParameters parameters = null)
		{
			// Adds one schedule and returns the first reply item. The result is null if Items is
			// null or empty.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesAddArguments(item), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesAddResponse>().Items?.FirstOrDefault()));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> Add(IEnumerable<Segment.Service.Storage.Dto.WorktimeScheduleAddDto> items, RequestParameters parameters = null)
		{
			// Batch add returns every created item from the reply, with Items run through
			// EmptyIfNull.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesAddArguments(items), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesAddResponse>().Items.EmptyIfNull()));
		}

		/// <summary>
		/// Modify returns the raw response type rather than DTOs, unlike Add and Delete. The single
		/// and batch forms share that response.
		/// </summary>
		public async Task<MqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyResponse>> Modify(Segment.Service.Storage.Dto.WorktimeScheduleModifyDto item, RequestParameters parameters = null)
		{
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyArguments(item), parameters).AsMqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyResponse>());
		}

		public async Task<MqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyResponse>> Modify(IEnumerable<Segment.Service.Storage.Dto.WorktimeScheduleModifyDto> items, RequestParameters parameters = null)
		{
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyArguments(items), parameters).AsMqttResult<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesModifyResponse>());
		}

		public async Task<MqttResult<Segment.Service.Storage.Dto.WorktimeScheduleDto>> Delete(Guid worktimeScheduleId, RequestParameters parameters = null)
		{
			// Formats the Guid and delegates to the string Delete, which returns the first deleted
			// item or null.
			return (await Delete(worktimeScheduleId.ToString(), parameters));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> Delete(IEnumerable<Guid> worktimeSchedulesIds, RequestParameters parameters = null)
		{
			return (await Delete(worktimeSchedulesIds.Select(x => x.ToString()), parameters));
		}

		public async Task<MqttResult<Segment.Service.Storage.Dto.WorktimeScheduleDto>> Delete(string worktimeScheduleId, RequestParameters parameters = null)
		{
			// A single delete keeps only the first reply item, so a null or empty Items gives a
			// null value.
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesDeleteArguments(worktimeScheduleId), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesDeleteResponse>().Items?.FirstOrDefault()));
		}

		public async Task<MqttResult<IList<Segment.Service.Storage.Dto.WorktimeScheduleDto>>> Delete(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = null)
		{
			return (await Command(new Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesDeleteArguments(worktimeSchedulesIds), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<Segment.Service.Storage.WorktimeSchedule.Commands.WorktimeSchedulesDeleteResponse>().Items.EmptyIfNull()));
		}

		public async Task<MqttResult<EntityScope>> ScopesGet(string worktimeScheduleId, RequestParameters parameters = null)
		{
			// Scope commands pass an explicit name with the arguments as a tuple, "scopes_get"
			// here, while the schedule commands above pass the arguments object alone. There is no
			// Guid overload, so ids must already be strings.
			return (await Command(("scopes_get", new EntitiesScopesGetArguments(worktimeScheduleId)), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items?.FirstOrDefault()));
		}

		public async Task<MqttResult<IList<EntityScope>>> ScopesGet(IEnumerable<string> worktimeSchedulesIds, RequestParameters parameters = null)
		{
			// A batch scope read keeps all returned scopes, running Items through EmptyIfNull
			// instead of taking the first.
			return (await Command(("scopes_get", new EntitiesScopesGetArguments(worktimeSchedulesIds)), parameters)
				.AsMqttResult(delivery => delivery.GetPayload<EntitiesScopesGetResponse>().Items.EmptyIfNull()));
		}

		public async Task<MqttResult<EntitiesScopesSetResponse>> ScopesSet(EntitiesScopesSetArguments arguments, RequestParameters parameters = null)
		{
			// The caller builds the set arguments. They are sent under "scopes_set", and the reply
			// is decoded whole as EntitiesScopesSetResponse.
			return (await Command(("scopes_set", arguments), parameters).AsMqttResult<EntitiesScopesSetResponse>());
		}
	}
}
