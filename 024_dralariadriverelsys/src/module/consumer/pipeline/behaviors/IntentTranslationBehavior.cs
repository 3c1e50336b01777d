/*
 * Turns each intent change of a submit request into device change items and collects them in the
 * shared submit context before passing control on. Each intent is sorted by its action into
 * delete-all, create, update or delete. Each non-delete-all intent is then routed by which entry
 * part it carries: access level, timezone or person. A deferred API is built per entity kind, and
 * only on first use. The next handler runs only after every intent has been translated, so later
 * stages see the complete list.
 */
using MediatR;
using dralaria.driver.elsys.module.api;
using dralaria.driver.elsys.module.api.models;
using dralaria.driver.elsys.module.consumer.pipeline.requests;
using dralaria.driver.elsys.module.extensions;
using dralaria.driver.elsys.module.service;
using dralaria.boilerplate.data.model;

namespace dralaria.driver.elsys.module.consumer.pipeline.behaviors;

using Microsoft.Extensions.Logging;
using SubmitChangesRequest = requests.SubmitChangesRequest;
using SubmitChangesResponse = requests.SubmitChangesResponse;

/// <summary>
/// The injected context is the same type that TransportSendBehavior and RetryBehavior read, so
/// items added here become visible to them through it.
/// </summary>
internal sealed class IntentTranslationBehavior(
    IElsysApiFactory apiFactory,
    ILogger<IntentTranslationBehavior> logger,
    SubmitChangesRequest.SubmitChangesContext context)
	: IPipelineBehavior<SubmitChangesRequest, SubmitChangesResponse>
{
	private IElsysApiFactory _apiFactory = apiFactory;
	private SubmitChangesRequest.SubmitChangesContext _context = context;

	public async Task<SubmitChangesResponse> Handle(
		SubmitChangesRequest request,
		RequestHandlerDelegate<SubmitChangesResponse> next,
		CancellationToken token)
	{
		var root = request.Root;
		var device = request.Changes.Device;
		var deviceId = device.GetSdkId();

		// Lazy defers the factory call until the first read of Value, so a request with only card
		// intents never builds the access level, timeblock or holiday APIs.
		var accessLevelApi = new Lazy<ValueTask<DeferredAccessLevelApi>>(
			() => _apiFactory.GetDeferredAccessLevelApi(root, token));
		var timeblockApi = new Lazy<ValueTask<DeferredTimeblockApi>>(
			() => _apiFactory.GetDeferredTimeblockApi(root, token));
		var cardApi = new Lazy<ValueTask<DeferredCardApi>>(
			() => _apiFactory.GetDeferredCardApi(root, token));
		var holidayApi = new Lazy<ValueTask<DeferredHolidayApi>>(
			() => _apiFactory.GetDeferredHolidayApi(root, token));
		
		foreach (var intentChange in request.Changes.IntentChanges)
		{
			// Delete-all actions are handled first, and every branch ends with continue, so they
			// never reach the create, update or delete checks below. An unmatched delete-all value
			// adds nothing.
			if (IsDeleteAll(intentChange.Action))
			{
				switch (intentChange.Action)
				{
					case ChangeActions.DelAllAL:
						// DeleteAll receives a one-element array holding this device's id and
						// yields one change item, which is appended in intent order.
						_context.ChangeItems.Add(await (await accessLevelApi.Value).DeleteAll([deviceId], token));
						continue;
					case ChangeActions.DelAllTB:
						_context.ChangeItems.Add(await (await timeblockApi.Value).DeleteAll([deviceId], token));
						continue;
					case ChangeActions.DelAllCards:
						_context.ChangeItems.Add(await (await cardApi.Value).DeleteAll([deviceId], token));
						continue;
					case ChangeActions.DelAllHolidays:
						_context.ChangeItems.Add(await (await holidayApi.Value).DeleteAll([deviceId], token));
						continue;
					default:
						continue;
				}
			}
			
			// The three predicates cover disjoint action sets, so at most one branch runs. An
			// action outside every set, for example a holiday add, is skipped silently.
			if (IsCreate(intentChange.Action))
			{
				var entry = intentChange.Entry;
				// The property patterns are tried in order Level, Timezone, Person. An entry with
				// several parts set is handled only as the first match, and an entry with none (or
				// a null entry) adds nothing.
				switch (entry)
				{
					case { Level: { } lvl }:
						var accessLevel = await accessLevelApi.Value;
						var result = await accessLevel.Create(device, lvl, token);
						_context.ChangeItems.AddRange(result.ChangeItems);
						break;
					case { Timezone: { } tz }:
						var timeblock = await timeblockApi.Value;
						await foreach (var item in timeblock.Create(deviceId, tz, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
					case { Person: { } pers }:
						var card = await cardApi.Value;
						var cardResult = await card.Create(device, pers, token);
						_context.ChangeItems.AddRange(cardResult.ChangeItems);
						
						// Conflicts do not stop translation. The person's Uid is recorded in the
						// context so later stages can report it, and the card's change items are
						// still kept.
						if (cardResult.WereLevelConflicts)
						{
							_context.PeopleWithLevelConflict.Add(pers.Uid);
						}
						break;
				}
			}
			else if (IsUpdate(intentChange.Action))
			{
				var entry = intentChange.Entry;
				switch (entry)
				{
					case { Level: { } lvl }:
						var accessLevel = await accessLevelApi.Value;
						await foreach (var item in accessLevel.Update(device, lvl, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
					case { Timezone: { } tz }:
						var timeblock = await timeblockApi.Value;
						await foreach (var item in timeblock.Update(deviceId, tz, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
					case { Person: { } pers }:
						var card = await cardApi.Value;
						await foreach (var item in card.Update(device, pers, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
				}
			}
			else if (IsDelete(intentChange.Action))
			{
				var entry = intentChange.Entry;
				switch (entry)
				{
					case { Level: { } lvl }:
						var accessLevel = await accessLevelApi.Value;
						await foreach (var item in accessLevel.Delete(deviceId, lvl, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
					case { Timezone: { } timezone }:
						var timeblock = await timeblockApi.Value;
						await foreach (var item in timeblock.Delete(deviceId, timezone, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
					case { Person: { } pers }:
						var cardApiResult = await cardApi.Value;
						// Person deletion works on the card identifiers in the person's access
						// data, not on the person object itself.
						await foreach (var item in cardApiResult.Delete(deviceId, pers.AccessData.Identifiers, token))
						{
							_context.ChangeItems.Add(item);
						}
						break;
				}
			}
		}
		
		// Any exception thrown by an API call above propagates out, so next is not reached and
		// nothing is sent.
		return await next();
	}

	/// <summary>
	/// Update and delete use matching three-member sets, one for each of AL, card and TB. Holiday
	/// actions are only recognised in the delete-all set.
	/// </summary>
	internal static bool IsCreate(ChangeActions action) => action is 
		ChangeActions.AddAL or ChangeActions.AddCard or ChangeActions.AddTB;
	
	internal static bool IsUpdate(ChangeActions action) => action is 
		ChangeActions.UpdCard or ChangeActions.UpdAL or ChangeActions.UpdTB;
	
	internal static bool IsDelete(ChangeActions action) => action is
		ChangeActions.DelAL or ChangeActions.DelCard or ChangeActions.DelTB;
	
	internal static bool IsDeleteAll(ChangeActions action) => action is
		ChangeActions.DelAllAL or ChangeActions.DelAllTB or ChangeActions.DelAllCards or ChangeActions.DelAllHolidays;
}
